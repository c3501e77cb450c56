/*
 * Shows a 15-cell knockout bracket between matches and sends the player to the next match or back
 * to the menu. When State.IsPlayingTournament is set, round 0 draws and saves a random bracket in
 * State.TournamentFlags, and later rounds replay that list. InnerStart then patches the player's
 * path with State.LastWinner, decides whether the run goes on, and shows a loss or prize dialog.
 * Update handles the play button only while no dialog is showing, and picks the opponent from the
 * saved list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Tournament : MonoBehaviour
{
	private bool tournamentContinues;
	private int coins; // available coins

	private Border playButtonBorder;
	
	/// <summary>
	/// Feeder tables: cell i of a row is fed by the two cells of the row below that are listed in
	/// entry i, as indices within that row. SetFlags picks one of the two at random, so for example
	/// cell 2 of row 1 draws from row 0 cells 4 or 5.
	/// </summary>
	private int[,] leadingToRow3 =
	{
		{ 0, 1 }
	};
	private int[,] leadingToRow2 =
	{
		{ 0, 1 },
		{ 2, 3 },
	};
	private int[,] leadingToRow1 =
	{
		{ 0, 1 },
		{ 2, 3 },
		{ 4, 5 },
		{ 6, 7 },
	};
	
	
	/// <summary>
	/// Cell object names for each bracket row, with the first round at row 0. allCells joins them
	/// in the same order as SetFlags's returned list, so indices 0–7 are row 0, 8–11 row 1, 12–13
	/// row 2 and 14 the final.
	/// </summary>
	private static string[] flagsRow0 = new string[] { "flagm30", "flagm28", "flagm32", "flagm33", "flagm34", "flagm35", "flagm36", "flagm37" };
	private static string[] flagsRow1 = new string[] { "flagm29", "flagm31", "flagm38", "flagm39" };
	private static string[] flagsRow2 = new string[] { "flagm40", "flagm41" };
	private static string[] flagsRow3 = new string[] { "flagm42" };
	private static string[] allCells = flagsRow0.Concat(flagsRow1).Concat(flagsRow2).Concat(flagsRow3).ToArray();

	
	// Use this for initialization
	void Start()
	{
		InnerStart();
	}

	void InnerStart()
	{
		Time.timeScale = 1f;

		// load papaya
		var papayaTexture = Resources.Load<Texture>("flag000");

		if (State.IsPlayingTournament)
		{
			if (State.TournamentRound == 0)
			{
				// A fresh random draw whose 15 ids become the bracket that Update later uses to
				// pick opponents.
				var flags = SetFlags(null);
				State.TournamentFlags = flags;
				State.IsPlayingTournament = false;
			}
			else
			{
				SetFlags(State.TournamentFlags); // we don't need the result here, but call only because of its side-effects
			}
		}

		int round = State.TournamentRound;
		tournamentContinues = true;

		GUIText roundText = GameObject.Find("RoundText").guiText;
		switch (round)
		{
			case 0: roundText.text = "First round"; break;
			case 1: roundText.text = "Second round"; break;
			case 2: roundText.text = "Final"; break;
		}

		// These writes override SetFlags on the player's side of the bracket. flagm29, flagm40 and
		// flagm42 are the player's cells in rows 1–3. Each shows the player's country for a round
		// already won, or State.LastWinner for the match just played.
		if (round == 1)
		{
			GameObject.Find("flagm29").guiTexture.texture = Resources.Load<Texture>("flag" + State.LastWinner);
		}
		if (round == 2)
		{
			GameObject.Find("flagm29").guiTexture.texture = Resources.Load<Texture>("flag" + Settings.Country);
			GameObject.Find("flagm40").guiTexture.texture = Resources.Load<Texture>("flag" + State.LastWinner);
		}
		if (round == 3)
		{
			GameObject.Find("flagm29").guiTexture.texture = Resources.Load<Texture>("flag" + Settings.Country);
			GameObject.Find("flagm40").guiTexture.texture = Resources.Load<Texture>("flag" + Settings.Country);
			GameObject.Find("flagm42").guiTexture.texture = Resources.Load<Texture>("flag" + State.LastWinner);
		}

		// A loss in any played round ends the run. The player who won is copied into every higher
		// cell on the player's side, so it shows as advancing to the final.
		if(State.LastWinner != Settings.Country && round > 0) {
			tournamentContinues = false;

			MonoSingleton<ModalDialog>.Instance.ShowOK(
				"You lost the tournament, but you can right to the game again for fun!"
				, new DialogCallback(this)
			);
			if (round == 1) {
				GameObject.Find("flagm29").guiTexture.texture = Resources.Load<Texture>("flag" + State.LastWinner);
				GameObject.Find("flagm40").guiTexture.texture = Resources.Load<Texture>("flag" + State.LastWinner);
				GameObject.Find("flagm42").guiTexture.texture = Resources.Load<Texture>("flag" + State.LastWinner);
			}
			if (round == 2)
			{
				GameObject.Find("flagm40").guiTexture.texture = Resources.Load<Texture>("flag" + State.LastWinner);
				GameObject.Find("flagm42").guiTexture.texture = Resources.Load<Texture>("flag" + State.LastWinner);
			}
			if (round == 3)
			{
				GameObject.Find("flagm42").guiTexture.texture = Resources.Load<Texture>("flag" + State.LastWinner);
			}
		}
		// A win at round 3 ends the run with a prize looked up by Settings.Difficulty. The prize
		// is added to State.Coins each time this scene starts in that state.
		if(State.LastWinner == Settings.Country && round == 3) { // finished the tournament!
			tournamentContinues = false;
			int coinsToAdd = Constants.TournamentPrizeMoney[Settings.Difficulty];

			MonoSingleton<ModalDialog>.Instance.ShowOK(
				"Congratulations, you won the tournament and got " + coinsToAdd + "!"
				, new DialogCallback(this)
			);

			State.Coins += coinsToAdd;
		}
		
		if (!tournamentContinues)
		{
			roundText.enabled = false;
			GameObject playButton = GameObject.Find("PlayButton");
			playButton.guiText.text = "Main menu";
		}
				
		// Cells whose match hasn't been played yet get the placeholder texture: rows 1–3 at round
		// 0, rows 2–3 at round 1, and only the final at round 2. A run that has ended skips this
		// and keeps every drawn flag visible.
		if(tournamentContinues) {
			// only the first round has papayas
			if (round == 0) {
				foreach (var flagName in flagsRow1) {
					GameObject.Find(flagName).guiTexture.texture = papayaTexture;
				}
			}
			
			
			if (round <= 1) {
				foreach (var flagName in flagsRow2) {
					GameObject.Find(flagName).guiTexture.texture = papayaTexture;
				}
			}
			
			
			if (round <= 2) {
				foreach (var flagName in flagsRow3) {
					GameObject.Find(flagName).guiTexture.texture = papayaTexture;
				}
			}
		}

		var playGameObject = GameObject.Find("PlayButton");
		if (playGameObject) {
			playButtonBorder = playGameObject.GetComponent<Border>();
		}
	}

	private void OnGUI() {
		// Draws the dialog on every GUI event. Update returns early while the dialog is showing,
		// so a click meant for the dialog can't also press the play button.
		MonoSingleton<ModalDialog>.Instance.ModalDialogGui();
	}

	// Update is called once per frame
	void Update()
	{
		if (MonoSingleton<ModalDialog>.Instance.Showing) {
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			if (playButtonBorder.Rectangle.Contains(Input.mousePosition))
			{
				if (tournamentContinues)
				{
					int nextRound = State.TournamentRound;
		
					// The opponent is whichever flag sits next to the player's cell in the row for
					// this round: cell 1 of row 0, 1 or 2 (flagm28, flagm31, flagm41), read from the
					// saved bracket's ids.
					if (nextRound == 0) {
						Settings.Opponent = State.TournamentFlags[1];
					}
					if (nextRound == 1) {
						Settings.Opponent = State.TournamentFlags[9];
					}
					if (nextRound == 2) {
						Settings.Opponent = State.TournamentFlags[13];
					}
					
					GameObject.Find("VersusText").guiText.enabled = false;
					Application.LoadLevel("level");
				}
				else
				{
					GameObject.Find("VersusText").guiText.enabled = false;
					Application.LoadLevel("menu");
				}
			}
		}
	}
	
	/// <summary>
	/// Fills all 15 cells with flag textures and returns their ids in allCells order. With flags
	/// null, it draws random first-round entrants and then, for each higher cell, one of its two
	/// feeders. With a saved list, it replays those ids, except that the first cell of the row
	/// matching State.TournamentRound takes State.LastWinner. The Random calls still run in that
	/// case, but their results are replaced.
	/// </summary>
	List<string> SetFlags(List<string> flags) {
		string myCountry = Settings.Country;
		
		var myFlagTexture = Resources.Load<Texture>("flag" + myCountry);
		
		// The candidate pool is the names of the textures currently on all 15 cells, minus any
		// name equal to the player's country.
		var allFlagsExceptMyCountry = (from cell in allCells select GameObject.Find(cell).guiTexture.texture.name).Where(x => x != myCountry).ToList();

		List<string> countries = new List<string>();
		
		// first row
		int i = 0;
		int flagIdx = 0;
		
		foreach (string flagName0 in flagsRow0) {
			// Random.Range with ints excludes the upper bound, so any pool entry can be drawn.
			// Removing the pick below keeps that entry from being drawn again.
			var country = allFlagsExceptMyCountry[Random.Range(0, allFlagsExceptMyCountry.Count)];
			if (i == 0) {
				country = myCountry;
			}
			
			if (flags != null) {
				country = flags[flagIdx];
			}

			GameObject.Find(flagName0).guiTexture.texture = Resources.Load<Texture>("flag" + country);
			
			allFlagsExceptMyCountry.Remove(country);
			countries.Add(country);
			i++;
			flagIdx++;
		}
		
		// my country always stays in the first location
		countries[0] = myCountry;
		
		// second row
		i = 0;
		foreach (string flagName1 in flagsRow1) {
			// On a fresh draw, each higher cell takes the id of one of its two feeder cells at
			// random, so the whole bracket is presimulated.
			string country = countries[leadingToRow1[i, Random.Range(0, 2)]];
			if (flags != null) {
				country = flags[flagIdx];
				
				// Row 1's first cell is the player's second-round slot. At round 1 it shows the
				// real first-match winner instead of the presimulated id.
				if (i == 0 && State.TournamentRound == 1) {
					country = State.LastWinner;
				}
			}
			
			GameObject.Find(flagName1).guiTexture.texture = Resources.Load<Texture>("flag" + country);
			
			countries.Add(country);
			i++;
			flagIdx++;
		}
		
		// third row
		i = 0;
		foreach (string flagName2 in flagsRow2) {
			// Offset 8 skips row 0 in countries. For example, row 2 cell 1 draws from feeder 2 or
			// 3, which is list index 10 or 11, the ids on flagm38 and flagm39.
			string country = countries[flagsRow0.Length + leadingToRow2[i, Random.Range(0, 2)]];
			if (flags != null) {
				country = flags[flagIdx];
				
				if (i == 0) {
					if (State.TournamentRound == 2) {
						country = State.LastWinner;
					}
				}
			}
			
			GameObject.Find(flagName2).guiTexture.texture = Resources.Load<Texture>("flag" + country);
			countries.Add(country);
			i++;
			flagIdx++;
		}
		
		// forth row
		i = 0;
		foreach (string flagName3 in flagsRow3) {
			// Offset 12 skips rows 0 and 1, so the final draws from index 12 or 13, the two row-2
			// cells.
			string country = countries[flagsRow0.Length + flagsRow1.Length + leadingToRow3[i, Random.Range(0, 2)]];
			if (flags != null) {
				country = flags[flagIdx];
				
				if (i == 0) {
					if (State.TournamentRound == 3) {
						country = State.LastWinner;
					}
				}
			}
			
			GameObject.Find(flagName3).guiTexture.texture = Resources.Load<Texture>("flag" + country);
			countries.Add(country);
			i++;
			flagIdx++;
		}
		
		return countries;
	}
	
    
    /// <summary>
    /// Receiver for the loss and prize dialogs. All three handlers do nothing, so closing the
    /// dialog only lets Update handle the play button again.
    /// </summary>
    private sealed class DialogCallback : IModalDialogUser {
        private Tournament tournament;

        public DialogCallback(Tournament tournament) {
            this.tournament = tournament;
        }

        public void ModalSelectedButton1(string id) {
        }

        public void ModalSelectedButton2(string id) {
        }

        public void ModalSelectedButton3(string id) {
        }
    }
}
