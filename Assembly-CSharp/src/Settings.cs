using UnityEngine;

/// <summary>
/// The match to play, kept in PlayerPrefs under each property's own name.
/// </summary>
public static class Settings
{
	/// <summary>
	/// The player's country id, as the flags' texture names give it.
	/// </summary>
	public static string Country
	{
		get { return PlayerPrefs.GetString("Country"); }
		set { PlayerPrefs.SetString("Country", value); }
	}

	public static string Opponent
	{
		get { return PlayerPrefs.GetString("Opponent"); }
		set { PlayerPrefs.SetString("Opponent", value); }
	}

	/// <summary>
	/// 0 to 2, the index into Constants' prices and prizes.
	/// </summary>
	public static int Difficulty
	{
		get { return PlayerPrefs.GetInt("Difficulty"); }
		set { PlayerPrefs.SetInt("Difficulty", value); }
	}
}
