/*
 * Drives the game through Session with text commands (mouse clicks at fixed screen points, key
 * presses, frame counts, seeded prefs and scene loads) and checks the printed screen lines and the
 * static Settings and State. The start menu moves through three steps: difficulty, country and,
 * outside tournaments, opponent. Each click is followed by a slide of frames before the next
 * click. The tests cover price labels against coins, back navigation, the tournament bracket
 * across rounds, the final prize and how layout scales with screen size.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// Screen points: the difficulties' borders, the flags PL and DE, the back button, Play.
	private const string Novice = "mouse 613 505", Intermediate = "mouse 613 355", Expert = "mouse 613 205";
	private const string FlagPL = "mouse 267 450", FlagDE = "mouse 533 450", BackButton = "mouse 66 690", Play = "mouse 1100 205";
	// Frames that a slide to the next step, or one back, takes.
	private const string Slide = "frames 80";

	[Fact]
	public void StartMenuWalksFromADifficultyToTheGameAndBackStepByStep()
	{
		// With 300000 coins, Novice (50000) and Intermediate (100000) are affordable and Expert
		// (500000) is not, so Expert offers "Unlock" and is drawn gray.
		Session session = new Session("pref Coins 300000", "scene GameStartMenu");
		string[] screen = session.Screen();
		Assert.Contains("text Novice64 \"Play for 50000$\" 933.8 501 180 24", screen);
		Assert.Contains(screen, l => l.StartsWith("text Intermediate64 \"Play for 100000$\""));
		Assert.Contains(screen, l => l.StartsWith("text Expert64 \"Unlock for 500000$\""));
		Assert.Equal(Color.gray, GameObject.Find("Expert").guiText.color);
		Assert.Equal(Color.white, GameObject.Find("Intermediate").guiText.color);

		// Clicking the unaffordable Expert leaves the difficulty step in place, so the TUTORIAL
		// label is still at its spot 100 frames later.
		session.Run(Expert, "frames 100");
		Assert.Contains("text Novice \"TUTORIAL\" 533.6 485 160 40", session.Screen());
		session.Run(Intermediate, Slide);
		// Intermediate is stored as difficulty 1.
		Assert.Equal(1, Settings.Difficulty);
		screen = session.Screen();
		Assert.Contains(screen, l => l.StartsWith("text StartLogo \"CHOOSE YOUR COUNTRY!\""));
		Assert.Contains(screen, l => l.StartsWith("texture FlagPL PL 186.76 390"));

		session.Run(FlagPL, Slide);
		Assert.Equal("PL", Settings.Country);
		Assert.Contains(session.Screen(), l => l.StartsWith("text StartLogo \"CHOOSE YOUR OPPONENT!\""));
		// Escape slides back one step, from opponent to country.
		session.Run("key Escape", Slide);
		Assert.Contains(session.Screen(), l => l.StartsWith("text StartLogo \"CHOOSE YOUR COUNTRY!\""));
		session.Run(FlagPL, Slide);
		// Picking the opponent starts a load of scene Game, whose message is the only line
		// printed.
		Assert.Equal(new[] { "scene Game is not part of this build" }, session.Run(FlagDE));
		Assert.Equal("DE", Settings.Opponent);

		// Each back click needs its own slide, and two of them return from opponent to difficulty,
		// where no flags are drawn.
		session.Run(BackButton, Slide, BackButton, Slide);
		screen = session.Screen();
		Assert.DoesNotContain(screen, l => l.StartsWith("texture FlagPL"));
		Assert.Contains("text Novice \"TUTORIAL\" 533.6 485 160 40", screen);
		// Escape at the first step loads scene Main.
		Assert.Equal(new[] { "scene Main is not part of this build" }, session.Run("key Escape"));
	}

	[Fact]
	public void TournamentDifficultiesHaveTheirOwnPricesAndTheCountryOpensTheBracket()
	{
		// In a tournament the labels become FRIENDLY and WORLD CUP and the prices rise, so 600000
		// coins affords only Novice.
		Session session = new Session("pref Coins 600000", "pref IsPlayingTournament 1", "scene GameStartMenu");
		string[] screen = session.Screen();
		Assert.Contains(screen, l => l.StartsWith("text Novice \"FRIENDLY\""));
		Assert.Contains(screen, l => l.StartsWith("text Novice64 \"Play for 500000$\""));
		Assert.Contains(screen, l => l.StartsWith("text Intermediate \"WORLD CUP\""));
		Assert.Contains(screen, l => l.StartsWith("text Intermediate64 \"Unlock for 2500000$\""));
		Assert.Contains(screen, l => l.StartsWith("text Expert64 \"Unlock for 5000000$\""));

		// Without an opponent step, the country click goes straight to MainMenu.
		session.Run(Novice, Slide);
		Assert.Contains("scene MainMenu", session.Run(FlagPL));
		Assert.Equal("PL", Settings.Country);
	}

	[Fact]
	public void FirstRoundDrawsEightCountriesWithThePlayersFirstAndPlaysTheNeighbour()
	{
		Session session = new Session("pref Country PL", "pref IsPlayingTournament 1", "scene MainMenu");
		// The 15 cells are 8 first-round slots, then 4, 2 and 1 winners, with the player in cell
		// 0.
		string[] flags = State.TournamentFlags.ToArray();
		Assert.Equal(15, flags.Length);
		Assert.Equal("PL", flags[0]);
		Assert.Equal(8, flags.Take(8).Distinct().Count());
		Assert.All(flags, id => Assert.Equal(2, id.Length));
		// Each winner above comes from its two feeder cells.
		Assert.Contains(flags[8], flags.Take(2));
		Assert.Contains(flags[12], flags.Skip(8).Take(2));
		Assert.Contains(flags[14], flags.Skip(12).Take(2));

		string[] screen = session.Screen();
		// The player's flag is at flagm30 and the neighbour's at flagm28, and the 4 + 2 + 1 = 7
		// undecided cells show flag000.
		Assert.Contains(screen, l => l.StartsWith("texture flagm30 flagPL "));
		Assert.Contains(screen, l => l.StartsWith("texture flagm28 flag" + flags[1] + " "));
		Assert.Equal(7, screen.Count(l => l.Contains(" flag000 ")));
		Assert.Contains(screen, l => l.StartsWith("text RoundText \"First round\""));

		// Play loads scene level against the neighbour in cell 1.
		Assert.Equal(new[] { "scene level is not part of this build" }, session.Run(Play));
		Assert.Equal(flags[1], Settings.Opponent);
	}

	[Fact]
	public void LaterRoundReplaysTheBracketWithTheWinnerMovedUpAndALossEndsIt()
	{
		// The first round is PL to BR, and the later cells are DE,ES,GB,US, then ES,US, then US.
		const string Bracket = "pref TournamentFlags PL,DE,FR,ES,IT,GB,US,BR,DE,ES,GB,US,ES,US,US";
		Session session = new Session("pref Country PL", Bracket, "pref IsPlayingTournament 1", "pref TournamentRound 1", "pref LastWinner PL", "scene MainMenu");
		string[] screen = session.Screen();
		// After a round-1 win, PL is drawn at flagm29 and faces ES at flagm31, and only the 3
		// cells above the second round stay flag000.
		Assert.Contains(screen, l => l.StartsWith("texture flagm29 flagPL "));
		Assert.Contains(screen, l => l.StartsWith("texture flagm31 flagES "));
		Assert.Equal(3, screen.Count(l => l.Contains(" flag000 ")));
		Assert.Contains(screen, l => l.StartsWith("text RoundText \"Second round\""));
		session.Run(Play);
		Assert.Equal("ES", Settings.Opponent);

		// Reloading MainMenu with ES as the last winner counts as the player's loss.
		session.Run("pref LastWinner ES", "pref IsPlayingTournament 1", "scene MainMenu");
		screen = session.Screen();
		Assert.Contains("label \"You lost the tournament, but you can right to the game again for fun!\"", screen);
		Assert.Contains(screen, l => l.StartsWith("texture flagm42 flagES "));
		Assert.DoesNotContain(screen, l => l.StartsWith("text RoundText"));
		// While the loss dialog is shown, Play does not leave the scene.
		Assert.DoesNotContain("scene menu is not part of this build", session.Run(Play));

		// One frame after OK the dialog is gone, and Play turns into "Main menu", which loads
		// scene menu.
		session.Run("button OK", "frames 1");
		Assert.DoesNotContain("button \"OK\"", session.Screen());
		Assert.Contains(session.Screen(), l => l.StartsWith("text PlayButton \"Main menu\""));
		Assert.Equal(new[] { "scene menu is not part of this build" }, session.Run(Play));
	}

	[Fact]
	public void WinningTheFinalAddsTheDifficultysPrize()
	{
		// Round 3 won by the player is the final, and difficulty 1 pays 1000000, so 100 coins
		// become 1000100.
		Session session = new Session("pref Country PL", "pref Coins 100", "pref Difficulty 1", "pref TournamentRound 3", "pref LastWinner PL", "scene MainMenu");
		Assert.Contains("label \"Congratulations, you won the tournament and got 1000000!\"", session.Screen());
		Assert.Equal(1000100, State.Coins);
		session.Run("button OK");
		Assert.Equal(new[] { "scene menu is not part of this build" }, session.Run(Play));
	}

	[Fact]
	public void BordersFlagLinesAndAspectRatioFollowTheScreen()
	{
		Session session = new Session("scene MainMenu");
		Rect border = GameObject.Find("PlayButton").GetComponent<Border>().Rectangle;
		// The Border rectangle is checked at the default screen size, with a tolerance of 0.01.
		Assert.Equal(new[] { 1007.15f, 185f, 200.1f, 40f }, new[] { border.x, border.y, border.width, border.height }, new FloatComparer());
		string[] lines = session.Screen().Where(l => l.StartsWith("line ")).ToArray();
		// flagm30 and flagm28 joined level to their midpoints, and the middle on to flagm29.
		Assert.Contains("line Shadow -7.11,3.5 -5.34,3.5 -5.34,2.5 -7.11,2.5", lines);
		Assert.Contains("line Shadow -5.34,3 -3.56,3", lines);
		// A closed outline repeats its first point at the end, giving five points.
		Assert.Contains("line Shadow 4.09,-2.78 7.65,-2.78 7.65,-1.75 4.09,-1.75 4.09,-2.78", lines);

		// The scene is reloaded after each resize so the logo's font size, height and scale are
		// computed for the new size.
		session.Run("size 1334 1000", "scene GameStartMenu");
		GUIText logo = GameObject.Find("StartLogo").guiText;
		Assert.Equal(64, logo.fontSize);
		Assert.Equal(0.8375f, logo.transform.position.y, 4);
		Assert.Equal(0.75f, logo.transform.localScale.y, 4);
		session.Run("size 667 375", "scene GameStartMenu");
		Assert.Equal(24, GameObject.Find("StartLogo").guiText.fontSize);
	}

	/// <summary>
	/// Equality within 0.01 has no consistent hash, so every float hashes to 0 and hashed lookups
	/// fall back to Equals.
	/// </summary>
	private class FloatComparer : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.01f; }
		public int GetHashCode(float f) { return 0; }
	}
}
