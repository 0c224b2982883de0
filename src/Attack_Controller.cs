/*
 * Runs a click-to-attack sequence for the player. A mouse click in Update, or a first touch in
 * Update1, casts a ray from the main camera, and a hit on an object tagged attackTarget or jumpObj
 * becomes attackTarget. The hit starts the attack animations on this object's Animator and on
 * innerPlayerAnim, and schedules an exit two seconds later. The isAttack flag blocks a new attack
 * until an exit clears it, and isJump selects the jump look offset and exit. Each exit resumes the
 * animators, tweens the Rigidbody with DOTween's DOJump to a point derived from the target, and
 * swaps the hands back after 0.6 seconds.
 */
using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;
using SWS;


public class Attack_Controller : MonoBehaviour
{
    /// <summary>
    /// upperHand and innerHand are swapped by InnerHandAttack and InnerHandAttackExit, so after
    /// either call exactly one of the two is active.
    /// </summary>
    public GameObject upperHand;
    public GameObject innerHand;
    /// <summary>
    /// Driven in step with this object's own Animator: every Play and speed change below is applied
    /// to both.
    /// </summary>
    public Animator innerPlayerAnim;
    /// <summary>
    /// Update reads this every frame for LookAt and the distance check, so it must be non-null from
    /// the first frame; it keeps pointing at the last clicked object after an attack ends.
    /// </summary>
    public Transform attackTarget;
    public Transform handPositionAndRotationTarget;
    /// <summary>
    /// Its distance to attackTarget decides when both animators freeze during an attack.
    /// </summary>
    public Transform ObjForStopAnim;
    /// <summary>
    /// isAttack is set when an attack starts and cleared by every exit method. isJump is set only
    /// for jumpObj attacks and cleared only by ExitAttackJumpObj.
    /// </summary>
    bool isAttack, isJump;
    /// <summary>
    /// Holds the first touch read by Update1.
    /// </summary>
    Touch touch;

    void Start()
    {

    }

    void Update()
    {


        // Aimed every frame before input is read, so the hand target always follows the current
        // attackTarget.
        handPositionAndRotationTarget.LookAt(attackTarget);

        if (Input.GetMouseButtonDown(0))
        {
            // Check for clicks on gameobjects
            RaycastHit Hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The 40-unit cast accepts only colliders tagged attackTarget; jump objects are found
            // by the longer cast further down.
            if (Physics.Raycast(ray, out Hit, 40f) && Hit.collider.tag == "attackTarget")
            {
                
                Debug.Log("Target : " + Hit.collider.gameObject.name);
                attackTarget = Hit.collider.gameObject.transform;
                Camera.main.transform.LookAt(attackTarget);

                // A click during a running attack still retargets and schedules another exit
                // below, but does not restart the animations.
                if (!isAttack)
                {
                    isAttack = true;
                    Attack();
                }
                
                // The hit collider's parent decides the reaction, so an attackTarget collider
                // needs a parent transform here. Hit pauses the parent's splineMove, shows its
                // first child and exits onto the target itself. Stober also snaps the parent's
                // Animator to Idle and exits with ExitAttackOnly's offset jump. Any other parent
                // just exits after two seconds.
                if (Hit.collider.transform.parent.tag == "Hit")
                {
                    Debug.Log("pause");
                    Hit.collider.transform.parent.GetComponent<splineMove>().Pause(0);
                    Hit.collider.transform.parent.GetChild(0).gameObject.SetActive(true);
                    Invoke("ExitAttack", 2);
                   

                }
                else if (Hit.collider.transform.parent.tag == "Stober")
                {
                    
                    Debug.Log("pause");
                    Hit.collider.transform.parent.GetComponent<splineMove>().Pause(0);
                    Hit.collider.transform.parent.GetChild(0).gameObject.SetActive(true);
                    Hit.collider.transform.parent.GetComponent<Animator>().Play("Idle");
                    Invoke("ExitAttackOnly", 2);

                    
                    
                }

                else
                {
                    Invoke("ExitAttack", 2);
                }
            }
           

            // Runs only when no attack is active, so a click that just started an attack on an
            // attackTarget never reaches this 80-unit cast.
            if (!isAttack && Physics.Raycast(ray, out Hit, 80f) && Hit.collider.tag == "jumpObj")
            {
                attackTarget = Hit.collider.gameObject.transform;
                Camera.main.transform.LookAt(attackTarget);
                // Retagging makes this object fail the jumpObj test on later clicks.
                Hit.collider.tag = "Untagged";
                if (!isAttack)
                {
                    isAttack = true;
                    isJump = true;
                    Attack();
                    Invoke("ExitAttackJumpObj", 2);
                }
            }
            
        // This block sits inside the click branch, so the whole player tilts only on click frames.
        // For a target at y = 10 it looks at y = 8.43 for a normal attack and at y = 15.57 for a
        // jump object.
        if (isAttack)
            {
                
                    if (!isJump)
                    {
                        transform.LookAt(new Vector3(attackTarget.position.x,
                    attackTarget.position.y - 1.57f,
                    attackTarget.position.z));
                    }
                    else
                    {
                    transform.LookAt(new Vector3(attackTarget.position.x,
                    attackTarget.position.y + 5.57f,
                    attackTarget.position.z));
                    }

                
            }
        }
        // Runs every frame, click or not. Once an attack is active and ObjForStopAnim is less than
        // one unit from the target, both animators hold their pose until an exit resumes them.
        float dis = Vector3.Distance(ObjForStopAnim.position, attackTarget.position);

        if (isAttack && dis < 1)
        {
            Pause_Animators();
        }

        // The M key forces the normal exit, jumping onto the current target.
        if (Input.GetKeyDown(KeyCode.M))
        {
            ExitAttack();
        }
    }
    /// <summary>
    /// Touch counterpart of the click handling, reacting to the first touch's Began phase. It casts
    /// only for attackTarget colliders, never starts a jump attack, and on a Hit parent also clears
    /// its MapMarker and exits with ExitAttackOnly.
    /// </summary>
    void Update1()
    {


        handPositionAndRotationTarget.LookAt(attackTarget);
     
        if (Input.touchCount > 0)
        {
            touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {
                Debug.Log("OUt Side Tag");

                // Check for touches on gameobjects
                RaycastHit Hit;
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                if (Physics.Raycast(ray, out Hit, 40f) && Hit.collider.tag == "attackTarget")
                {
                    
                    Debug.Log("Target : " + Hit.collider.gameObject.name);
                    attackTarget = Hit.collider.gameObject.transform;
                    Camera.main.transform.LookAt(attackTarget);

                    if (!isAttack)
                    {
                        isAttack = true;
                        Attack();

                    }
                    
                            if (Hit.collider.transform.parent.tag == "Hit")
                            {
                                Debug.Log("pause");
                                Hit.collider.transform.parent.GetComponent<splineMove>().Pause(0);
                                Hit.collider.transform.parent.GetChild(0).gameObject.SetActive(true);
                                // GetComponent gives null when there is no MapMarker, so the flag
                                // is cleared only when one exists.
                                if (Hit.collider.transform.parent.GetComponent<MapMarker>())
                                {
                                    Hit.collider.transform.parent.GetComponent<MapMarker>().isActive = false;
                                }
                                Invoke("ExitAttackOnly", 2);


                            }
                            else if (Hit.collider.transform.parent.tag == "Stober")
                            {

                                Debug.Log("pause");
                                Hit.collider.transform.parent.GetComponent<splineMove>().Pause(0);
                                Hit.collider.transform.parent.GetChild(0).gameObject.SetActive(true);
                                Hit.collider.transform.parent.GetComponent<Animator>().Play("Idle");
                                Invoke("ExitAttackOnly", 2);



                            }

                            else
                            {
                                Invoke("ExitAttack", 2);
                            }


                }


                // Only the 1.57 downward offset applies here, because touches never set isJump.
                if (isAttack)
                {
                        transform.LookAt(new Vector3(attackTarget.position.x,
                    attackTarget.position.y - 1.57f,
                    attackTarget.position.z));
                }
            }
            // Unlike Update, the freeze check and the M key test here run only on frames with at
            // least one touch.
            float dis = Vector3.Distance(ObjForStopAnim.position, attackTarget.position);

            if (isAttack && dis < 1)
            {
                Pause_Animators();
            }

            if (Input.GetKeyDown(KeyCode.M))
            {
                ExitAttack();
                isAttack = false;
                transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
            }
        }
    }


    /// <summary>
    /// Starts both attack animations and swaps to the inner hand 0.8 seconds later. Invoke finds
    /// the method by its string name, so renaming InnerHandAttack stops the swap without any
    /// compile error.
    /// </summary>
    public void Attack()
    {
        GetComponent<Animator>().Play("attack");
        innerPlayerAnim.Play("attack");
        Invoke("InnerHandAttack", 0.8f);
    }


    public void InnerHandAttack()
    {
        upperHand.SetActive(false);
        innerHand.SetActive(true);
    }


    public void InnerHandAttackExit()
    {
        upperHand.SetActive(true);
        innerHand.SetActive(false);
    }



    /// <summary>
    /// Plays attackBack on both animators, unfreezes them, and tweens the Rigidbody in one jump of
    /// power 20 over 2.8 seconds onto the target's position. Clearing isAttack and zeroing the x
    /// and z rotation undo the tilt from Update while keeping the heading.
    /// </summary>
    public void ExitAttack()
    {
        
        

        GetComponent<Animator>().Play("attackBack");
        innerPlayerAnim.Play("attackBack");
        Resume_Animators();
        GetComponent<Rigidbody>().DOJump(attackTarget.position, 20, 1, 2.8f);
        Invoke("InnerHandAttackExit", 0.6f);
        isAttack = false;
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
    }


    /// <summary>
    /// Same as ExitAttack but lands 30 above the target and 7 back in z: a target at (0, 5, 20)
    /// gives a landing point of (0, 35, 13).
    /// </summary>
    public void ExitAttackOnly()
    {



        GetComponent<Animator>().Play("attackBack");
        innerPlayerAnim.Play("attackBack");
        Resume_Animators();

        GetComponent<Rigidbody>().DOJump(new Vector3(attackTarget.position.x,
            attackTarget.position.y + 30,
            attackTarget.position.z - 7), 20, 1, 2.8f);


        Invoke("InnerHandAttackExit", 0.6f);
        isAttack = false;
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
    }

    /// <summary>
    /// Exit for jump objects. It lands 30 back along z at the target's height, so (0, 5, 20) gives
    /// (0, 5, -10). It also clears isJump so the next attack uses the normal look offset.
    /// </summary>
    public void ExitAttackJumpObj()
    {



        GetComponent<Animator>().Play("attackBack");
        innerPlayerAnim.Play("attackBack");
        Resume_Animators();



        GetComponent<Rigidbody>().DOJump(new Vector3(attackTarget.position.x,
            attackTarget.position.y,
            attackTarget.position.z - 30), 20, 1, 2.8f);

        Invoke("InnerHandAttackExit", 0.6f);
        isAttack = false;
        isJump = false;
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
    }

    /// <summary>
    /// A speed of 0 holds both animators on their current frame; Resume_Animators sets 1 to
    /// continue at the normal rate.
    /// </summary>
    public void Pause_Animators()
{
    GetComponent<Animator>().speed = 0;
    innerPlayerAnim.speed = 0;
}
public void Resume_Animators()
{
    GetComponent<Animator>().speed = 1;
    innerPlayerAnim.speed = 1;

}
}
