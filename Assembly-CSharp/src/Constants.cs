/*
 * Holds the money thresholds and prizes for quick games and tournaments, three values each, plus
 * the back key and the pause after a win or loss.
 */
using UnityEngine;

public static class Constants
{
	public static readonly int[] QuickGameMoneyToUnlock = new[] {0, 250000, 500000};
	public static readonly int[] QuickGamePrizeMoney = new[] {50000, 100000, 500000};

	public static readonly int[] TournamentMoneyToUnlock = new[] { 500000, 2500000, 5000000 };
	public static readonly int[] TournamentPrizeMoney = new[] {500000, 1000000, 5000000};

	public static KeyCode BackKey = KeyCode.Escape;
	public static float WaitAfterWinOrLose = 0.5f;
}
