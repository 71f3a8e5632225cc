/*
 * Holds level, score, rateUs and levelUnlock in one lazily created shared instance, which loads
 * them from PlayerPrefs when first built; every property set writes all four back.
 */
using UnityEngine;

public class Preferences
{
	private static Preferences _instance;

	private int _score;
	private int _rateUs;
	private int _level = 1;
	private int _levelUnlock=1;

	private Preferences ()
	{
		Load ();
			}

	//Singleton
	public static Preferences Instance
{
	get {
			if (_instance == null) {
				_instance = new Preferences();
			}
			return _instance;
	}
}

	

	void Load()
	{
		_level = PlayerPrefs.GetInt ("level", 1);
		_score = PlayerPrefs.GetInt ("score", 0);
		_rateUs = PlayerPrefs.GetInt ("rateUs", 0);
		_levelUnlock = PlayerPrefs.GetInt ("levelUnlock", 1);
	}

	void Save()
	{
		PlayerPrefs.SetInt ("level", _level);
		PlayerPrefs.SetInt ("rateUs", _rateUs);
		PlayerPrefs.SetInt ("levelUnlock", _levelUnlock);
		PlayerPrefs.SetInt ("score", _score);
		PlayerPrefs.Save ();
	}

	public int Level
	{
		get{ 
			// Only Level rereads PlayerPrefs on each get, so a value stored elsewhere is picked
			// up; the other getters return the cached fields.
			Load ();
			return _level;
		}

		set {
			_level = value;
			Save ();
		}


	}
	public int Score
	{

		get{ 
			return _score;
		}
		
		set {
			_score = value;
			Save ();
		}
	}

	public void Reset()
	{
		// With every key wiped, Load falls back to its defaults: level 1, score 0, rateUs 0,
		// levelUnlock 1.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
		Load ();
			}

	public int RateUs
	{

		get{ 
			return _rateUs;
		}
		
		set {
			_rateUs = value;
			Save ();
		}
	}

	public int LevelUnlock
	{

		get
		{ 
			return _levelUnlock;
		}
		
		set
		{
			_levelUnlock = value;
			Save ();
		}
	}

}
