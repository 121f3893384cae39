/*
 * Each property gives one saved progress value as a PlayerPrefs int stored under the property's
 * own name. So a value set in one scene is read back in any later scene, and also after a restart
 * when PlayerPrefs writes to a file.
 */
using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs so it survives restarts. The first level is open from
/// the start; every other count starts at 0.
/// </summary>
public class Preferences
{
	/// <summary>
	/// The instance holds no fields of its own, so any other instance would read and write the same
	/// stored values.
	/// </summary>
	public static Preferences Instance = new Preferences ();

	/// <summary>
	/// The default of 1 applies only while the key has never been set; once a value is stored, even
	/// 0 is read back as 0.
	/// </summary>
	public int LevelUnlock { get { return PlayerPrefs.GetInt ("LevelUnlock", 1); } set { PlayerPrefs.SetInt ("LevelUnlock", value); } }
	public int Level { get { return PlayerPrefs.GetInt ("Level"); } set { PlayerPrefs.SetInt ("Level", value); } }
	public int Life { get { return PlayerPrefs.GetInt ("Life"); } set { PlayerPrefs.SetInt ("Life", value); } }
	public int RateUs { get { return PlayerPrefs.GetInt ("RateUs"); } set { PlayerPrefs.SetInt ("RateUs", value); } }
	public int CurrentPlayer { get { return PlayerPrefs.GetInt ("CurrentPlayer"); } set { PlayerPrefs.SetInt ("CurrentPlayer", value); } }
	public int RevivePotion { get { return PlayerPrefs.GetInt ("RevivePotion"); } set { PlayerPrefs.SetInt ("RevivePotion", value); } }
	public int AutoReload { get { return PlayerPrefs.GetInt ("AutoReload"); } set { PlayerPrefs.SetInt ("AutoReload", value); } }
	public int AutoAim { get { return PlayerPrefs.GetInt ("AutoAim"); } set { PlayerPrefs.SetInt ("AutoAim", value); } }
	public int AutoHeadShoot { get { return PlayerPrefs.GetInt ("AutoHeadShoot"); } set { PlayerPrefs.SetInt ("AutoHeadShoot", value); } }
}
