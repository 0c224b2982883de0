using UnityEngine;

/// <summary>
/// Lazy singleton over PlayerPrefs; every setter writes all four keys at once.
/// </summary>
public class Preferences
{
	private static Preferences _instance;
	
	private int _score;
		
	private int _sound = 1;
	private int _Level = 1;
	private int _LevelUnlock = 1;
	
	private Preferences ()
	{
	 Load();
	
	}
	
	public static Preferences Instance {

		get {
			if(_instance == null)
            {
                
                _instance = new Preferences ();
			}
				
			return _instance;
		}
		
	}
	
	void Load()
	{
		   // A missing sound or unlock key reads as 1, so on a fresh install sound is on and level 1
		   // is unlocked. Level reads as 0, which character select takes as the first play.
		   _sound = PlayerPrefs.GetInt ("_sound", 1);

			_Level = PlayerPrefs.GetInt ("_Level");
            _LevelUnlock = PlayerPrefs.GetInt("_LevelUnlock", 1);
		_score = PlayerPrefs.GetInt ("_score");

	}

	void Save ()
	{
		PlayerPrefs.SetInt ("_sound", _sound);
		PlayerPrefs.SetInt ("_Level", _Level);
		PlayerPrefs.SetInt ("_LevelUnlock", _LevelUnlock);

		PlayerPrefs.SetInt ("_score", _score);

	}
	
	public void Reset()
	{
		// Wipes every PlayerPrefs key, including level locks and mission counters, then reloads
		// the defaults.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
		
		Load ();
	}
	
	public int Sound 
	{
		get 
		{
			return _sound;
		}
		
		set
		{
			_sound = value;
			
			Save ();		
		}
	}


	public int Level
	{
		get 
		{
			return _Level;
		}
		
		set 
		{
			_Level = value;
			
			Save ();	
		}
	}

    public int UnlockLevel
    {
        get
        {
            return _LevelUnlock;
        }

        set
        {
            _LevelUnlock = value;

            Save();
        }
    }



	public int Score
	{
		get 
		{
			return _score;
		}
		
		set 
		{
			_score= value;
			
			Save ();	
		}
	}
}
