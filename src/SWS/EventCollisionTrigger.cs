using UnityEngine;
using UnityEngine.Events; 

namespace SWS {
	/// <summary>
	/// Simple collision and trigger event support.
	/// Attach this script to every GameObject with a collider that has to trigger an event.
	/// </summary>
	public class EventCollisionTrigger : MonoBehaviour {
		public UnityEvent myEvent;
		public bool onTrigger = true; 
		public bool onCollision = true;
	
		void OnTriggerEnter(Collider other)
		{
			if(!onTrigger){return;}
			
			myEvent.Invoke();
		}
		
		void OnCollisionEnter(Collision other)
		{			
			if(!onCollision){return;}
			
			myEvent.Invoke();
		}

		/// <summary>
		/// Applies the force.
		/// </summary>
		public void ApplyForce(int power)
		{
			// Pushes every rigidbody within 5 units away from this object.
			Vector3 pos = transform.position;
			float radius = 5.0F;
		    Collider[] hitColliders = Physics.OverlapSphere(pos, radius);
		    foreach (Collider h in hitColliders)
		    {
		    	navMove myNav = h.GetComponent<navMove>();
		        if(myNav != null)
		        {
		        	myNav.Stop();
		        	// Assumes anything with navMove also has a NavMeshAgent. The agent is disabled
		        	// and the collider made solid so physics can move the body.
		        	h.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
		        	h.isTrigger = false;
		        }

		        Rigidbody rig = h.GetComponent<Rigidbody>();       
		        // An upwards modifier of 100 throws bodies strongly upward.
		        if (rig != null)
		        	rig.AddExplosionForce(power, pos, radius, 100);
		    }
		}
	}
}
