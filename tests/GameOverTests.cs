/*
 * Drives the scene-11 game-over menu with preset saved scores. It checks that the current score
 * and ten per-level bests are shown and that a name under three letters is refused. A valid name
 * must be sent only once, after which the name field and send button disappear. The test then
 * checks that the Global and Local buttons swap the leaderboard for the local bests and back, and
 * that Play Again loads scene 0.
 */
using System.Linq;
using Xunit;

public class GameOverTests
{
	[Fact]
	public void GameOverMenuShowsScoresChecksTheNameAndSendsToTheLeaderboard()
	{
		Session session = new Session("pref currentDDScore 41", "pref Level1Score 41", "pref Level3Score 12", "scene 11");
		string[] screen = session.Screen();
		Assert.Contains("label \"Your Score: 41\"", screen);
		string[] bests = screen.SkipWhile(l => l != "label \"Your HighScores!\"").Skip(1).Take(10).ToArray();
		// Level1Score and Level3Score come out first and third, and the eight levels with no saved
		// score show 0.
		Assert.Equal(new[] { "41", "0", "12", "0", "0", "0", "0", "0", "0", "0" }.Select(b => "label \"" + b + "\""), bests);

		string[] sent = session.Run("type ab", "button Send Score", "screen");
		Assert.Contains("label \"Please enter a name with atleast 3 letters.\"", sent);
		Assert.DoesNotContain("sending score", sent);

		sent = session.Run("type Alice", "button Send Score", "screen");
		// A valid name sends exactly one score, so pressing once must not queue duplicate sends.
		Assert.Equal(1, sent.Count(l => l == "sending score"));
		Assert.Contains("score saved", sent);
		screen = session.Run("frames 1", "screen");
		Assert.DoesNotContain("button \"Send Score\"", screen);
		Assert.DoesNotContain(screen, l => l.StartsWith("field"));

		session.Run("pref currentDDScore 60", "scene 11", "type Bob", "button Send Score");
		screen = session.Run("button Global LeaderBoards", "frames 1", "screen");
		// Bob's later 60 ranks above Alice's 41, the third row is empty, and all 50 rows are drawn
		// even when most are blank.
		Assert.Equal(new[] { "label \"#1: Bob-60\"", "label \"#2: Alice-41\"", "label \"#3: -\"" }, screen.Where(l => l.StartsWith("label \"#")).Take(3));
		Assert.Equal(50, screen.Count(l => l.StartsWith("label \"#")));
		Assert.DoesNotContain("label \"Your HighScores!\"", screen);

		Assert.Contains("label \"Your HighScores!\"", session.Run("button Local LeaderBoards", "frames 1", "screen"));
		Assert.Contains("scene 0", session.Run("button Play Again"));
	}
}
