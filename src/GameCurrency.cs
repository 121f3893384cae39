using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs. Reading gives the total; setting adds the value given,
/// so a purchase pays with Currency = -price.
/// </summary>
public class GameCurrency
{
	public static GameCurrency Instance = new GameCurrency ();

	public int Currency {
		get { return PlayerPrefs.GetInt ("Currency"); }
		set { PlayerPrefs.SetInt ("Currency", Currency + value); }
	}
}
