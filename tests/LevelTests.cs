/*
 * Plays level select and levels 1 to 10 through a Session by touching screen points, letting game
 * seconds pass, and reading back the drawn screen, object positions and saved PlayerPrefs. The
 * checks cover stars and locks on level select, per-level spawning, score and star thresholds, and
 * the end-of-run screen with its buttons. They also cover chess-piece colours set by the player's
 * height, wrench homing, and the player and background following a touch.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	// Screen points of the world points (-2, -3), a lane at the player's height, (-7, -3), left of
	// the lanes and of the lightning, which drifts only to the right of its lane, (7.5, -3), and
	// (-7, 7), above the spawners.
	private const string IntoLane = "touch 517 150";
	private const string LeftOfLanes = "touch 142 150";
	private const string RightOfLanes = "touch 1229.5 150";
	private const string AboveSpawners = "touch 142 900";

	[Fact]
	public void LevelSelectShowsSavedStarsAndOpensOnlyUnlockedLevels()
	{
		Session session = new Session("pref Level1Stars 2", "pref BeatLevel1 1", "pref Level2Stars 3", "pref Level3Stars 1", "scene 0");
		string[] screen = session.Screen();
		Assert.Contains("sprite Level1 Level1TwoStars", screen);
		Assert.Contains("sprite Level2 Level2ThreeStars", screen);
		Assert.Contains("sprite Level3 LevelLocked", screen);

		Assert.DoesNotContain("scene 3", session.Run("click Level3"));
		Assert.Contains("scene 2", session.Run("click Level2"));
	}

	/// <summary>
	/// Each level past its first star, then a touch into a lane until a hit ends the run.
	/// </summary>
	[Theory]
	[InlineData(1, "Mower", 6)]
	[InlineData(2, "Wrench", 6)]
	[InlineData(3, "Ball", 6)]
	[InlineData(4, "Car", 6)]
	[InlineData(5, "Bullet", 6)]
	[InlineData(6, "Bubble", -6)]
	[InlineData(7, "Cube", 6)]
	[InlineData(8, "Lightning", 6)]
	[InlineData(9, "Bishop", 6)]
	[InlineData(10, "Meteor", 6)]
	public void LevelSpawnsCountsStarsAndEndsOnAHit(int level, string obstacle, float spawnerY)
	{
		// The player is parked outside the lanes before time runs, so the first 41 seconds pass
		// without a hit, and the preset best of 7 must still be shown as Best during the run.
		Session session = new Session("pref Level" + level + "Score 7", "scene " + level, LeftOfLanes, "frames 1", "release");
		session.Seconds(41);
		string[] screen = session.Screen();
		Assert.Contains("label \"Score: 41\"", screen);
		Assert.Contains("label \"Best: 7\"", screen);
		Assert.Contains(screen, l => l.StartsWith("count " + obstacle + "(Clone) "));
		string[] where = session.Run("where " + obstacle + "(Clone)")[0].Split(' ');
		// The clone has already left its spawner's height; level 6 spawns at -6 instead of 6.
		Assert.NotEqual(spawnerY, float.Parse(where[2]));
		// At 41 seconds one star is already saved and the level is marked beaten, while no menu
		// button is shown mid-run.
		Assert.Equal(1, PlayerPrefs.GetInt("Level" + level + "Stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("BeatLevel" + level));
		Assert.DoesNotContain(screen, l => l.StartsWith("sprite MenuButton"));

		// With the player gone, a wrench's Start throws, as its comment says.
		session.ScriptsMayThrow = level == 2;
		// In a lane the player is hit within the next 15 seconds, so the final score lies between
		// 41 and 41 + 15 = 56 and overwrites the preset best of 7.
		session.Run(IntoLane);
		session.Seconds(15);
		int score = PlayerPrefs.GetInt("currentDDScore");
		Assert.InRange(score, 41, 56);
		Assert.Equal(score, PlayerPrefs.GetInt("Level" + level + "Score"));
		screen = session.Screen();
		Assert.Contains("label \"Your score was: " + score + "\"", screen);
		Assert.Contains("label \"1 Stars\"", screen);
		Assert.DoesNotContain(screen, l => l.StartsWith("label \"Score:"));
		Assert.Contains("sprite MenuButton MenuButton", screen);
		Assert.Contains("sprite PlayAgainButton PlayAgainButton", screen);
	}

	[Fact]
	public void Level1HitInTheGapBetween30And40SecondsGivesNoStarAndButtonsReloadOrOpenTheMenu()
	{
		Session session = new Session("scene 1");
		session.Seconds(35);
		session.Run(IntoLane);
		session.Seconds(10);
		// A hit around 36 seconds earns 0 stars and leaves BeatLevel1 at 0, yet 36 is still saved
		// as the level's best score.
		Assert.Contains("label \"0 Stars\"", session.Screen());
		Assert.Equal(0, PlayerPrefs.GetInt("BeatLevel1"));
		Assert.Equal(36, PlayerPrefs.GetInt("Level1Score"));

		// Play Again reloads scene 1 with Best now 36; during that run no menu button is drawn and
		// clicking where it would be loads nothing.
		Assert.Contains("scene 1", session.Run("click PlayAgainButton"));
		Assert.Contains("label \"Best: 36\"", session.Screen());
		Assert.DoesNotContain(session.Screen(), l => l.StartsWith("sprite MenuButton"));
		Assert.DoesNotContain("scene 11", session.Run("click MenuButton"));

		session.Run(IntoLane);
		session.Seconds(10);
		// Only after the second hit does the menu button appear and lead to scene 11.
		Assert.Contains("scene 11", session.Run("click MenuButton"));
	}

	[Fact]
	public void Level8GivesThreeStarsAt80Seconds()
	{
		Session session = new Session("scene 8", LeftOfLanes, "frames 1", "release");
		session.Seconds(79);
		// Two stars just before 80 seconds and three just after, while the parked player keeps its
		// single health point.
		Assert.Equal(2, PlayerPrefs.GetInt("Level8Stars"));
		session.Seconds(2);
		Assert.Equal(3, PlayerPrefs.GetInt("Level8Stars"));
		Assert.Equal(1, PlayerHealth.player_health);
	}

	[Fact]
	public void Level7SpawnsCarsAndBallsFromTheirOwnSpawners()
	{
		Session session = new Session("scene 7");
		session.Seconds(2);
		string[] screen = session.Screen();
		// Two kinds of clone, Cube and Cube2, both present after two seconds.
		Assert.Contains(screen, l => l.StartsWith("count Cube(Clone) "));
		Assert.Contains(screen, l => l.StartsWith("count Cube2(Clone) "));
	}

	[Fact]
	public void ChessPiecesAreWhiteAboveThePlayerAndBlackBelowIt()
	{
		Session session = new Session("scene 9");
		session.Seconds(3);
		string[] screen = session.Screen();
		Assert.Contains("sprite Bishop(Clone) w_bishop", screen);
		Assert.Contains("sprite Castle(Clone) w_rook", screen);
		Assert.Contains("sprite Knight(Clone) w_knight", screen);
		Assert.DoesNotContain(screen, l => l.StartsWith("sprite") && l.Contains(" b_"));

		// Moving sideways out of the lanes leaves the player below the pieces, so none turn black;
		// only a move above the spawners makes new pieces black.
		session.Run(RightOfLanes);
		session.Seconds(3);
		Assert.DoesNotContain(session.Screen(), l => l.StartsWith("sprite") && l.Contains(" b_"));

		session.Run(AboveSpawners);
		session.Seconds(3);
		screen = session.Screen();
		Assert.Contains("sprite Bishop(Clone) b_bishop", screen);
		Assert.Contains("sprite Castle(Clone) b_rook", screen);
		Assert.Contains("sprite Knight(Clone) b_knight", screen);
	}

	[Fact]
	public void WrenchesFallTowardsAPlayerBelowThemWhereverItStands()
	{
		Session session = new Session("scene 2", RightOfLanes, "frames 1", "release");
		session.Seconds(1);
		// The third field of a "where" line is y here; wrenches fall from 6 towards a player at -3
		// even when it stands right of the lanes, so after a second y lies between -3 and 5.9.
		float y = float.Parse(session.Run("where Wrench(Clone)")[0].Split(' ')[2]);
		Assert.InRange(y, -3, 5.9f);
	}

	[Fact]
	public void PlayerFollowsTheTouchAndTheBackgroundEasesAfterItWithinItsClamp()
	{
		Session session = new Session("scene 3");
		Assert.Equal(0.75f, GameObject.Find("Background Image").transform.localScale.x, 2);
		session.Run(IntoLane, "frames 1", "release");
		// The player jumps straight to the touched world point (-2, -3), while the background's x,
		// read below, has only begun to ease towards it.
		Assert.Equal("Controllers -2 -3 0", session.Run("where Controllers")[0]);
		float eased = float.Parse(session.Run("where Background Image")[0].Split(' ')[2]);
		Assert.InRange(eased, -0.1f, -0.01f);

		session.Run("touch 2000 150", "frames 1", "release");
		// A touch past the screen's right edge still places the player unclamped at x 17.77, while
		// after 15 seconds the background stops at x 15.
		Assert.Equal("Controllers 17.77 -3 0", session.Run("where Controllers")[0]);
		session.Seconds(15);
		Assert.Equal("Background Image 15 0 0", session.Run("where Background Image")[0]);
	}
}
