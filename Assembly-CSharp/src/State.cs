using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's progress. Each value is kept in PlayerPrefs under the property's own name, so that
/// it lasts from scene to scene.
/// </summary>
public static class State
{
	public static bool IsPlayingTournament
	{
		get { return PlayerPrefs.GetInt("IsPlayingTournament") == 1; }
		set { PlayerPrefs.SetInt("IsPlayingTournament", value ? 1 : 0); }
	}

	public static int TournamentRound
	{
		get { return PlayerPrefs.GetInt("TournamentRound"); }
		set { PlayerPrefs.SetInt("TournamentRound", value); }
	}

	/// <summary>
	/// The bracket's 15 country ids in the order of Tournament's cells, kept joined by commas.
	/// </summary>
	public static List<string> TournamentFlags
	{
		get { return PlayerPrefs.GetString("TournamentFlags").Split(',').ToList(); }
		set { PlayerPrefs.SetString("TournamentFlags", string.Join(",", value)); }
	}

	public static string LastWinner
	{
		get { return PlayerPrefs.GetString("LastWinner"); }
		set { PlayerPrefs.SetString("LastWinner", value); }
	}

	public static int Coins
	{
		get { return PlayerPrefs.GetInt("Coins"); }
		set { PlayerPrefs.SetInt("Coins", value); }
	}

	// A level stays locked while the coins are below its price.
	public static bool IsNoviceLocked { get { return Coins < Constants.QuickGameMoneyToUnlock[0]; } }
	public static bool IsIntermediateLocked { get { return Coins < Constants.QuickGameMoneyToUnlock[1]; } }
	public static bool IsExpertLocked { get { return Coins < Constants.QuickGameMoneyToUnlock[2]; } }
	public static bool IsFriendlyLocked { get { return Coins < Constants.TournamentMoneyToUnlock[0]; } }
	public static bool IsWorldCupLocked { get { return Coins < Constants.TournamentMoneyToUnlock[1]; } }
	public static bool IsOlympicsLocked { get { return Coins < Constants.TournamentMoneyToUnlock[2]; } }
}
