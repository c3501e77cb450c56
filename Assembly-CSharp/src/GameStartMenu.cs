/*
 * Runs a three-step pre-game menu: pick a difficulty, then a country, then (outside tournaments)
 * an opponent, writing each choice into Settings and then loading another scene. Start labels the
 * three difficulty texts from the State flags and records which are locked, then enters the
 * Difficulty step. Update sends clicks and the back key to State1 or State2 by the current step.
 * Moving between steps runs the ChangeState coroutine, which slides selectors off and on screen,
 * while isAnimating blocks all input until it ends.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class GameStartMenu : MonoBehaviour
{
	/// <summary>
	/// These three texts serve as both labels and keys into isLocked; Start relabels them for
	/// tournament or quick-game play.
	/// </summary>
	public GUIText intermediate;
	public GUIText novice;
	public GUIText expert;
	
	private bool isAnimating = false;
	private GUIText titleText;
	private Texture selectedCountry;
	private Texture selectedOpponent;
	private GameObject settingsHolder;
	private GUITexture backButton;
	private GUIText[] difficulties;
	private Border[] difficultyBorders;
	private SelectionState state;
	/// <summary>
	/// Home positions captured in Start, used by ChangeState as the x each selector slides back to.
	/// </summary>
	private Vector3 difficultyPosition;
	private Vector3 countryPosition;
	private GameObject difficultySelector;
	private GameObject countrySelector;
	private GUITexture[] flags;
	/// <summary>
	/// Holds exactly the three entries set in Start, so lookups for novice, intermediate and expert
	/// never miss.
	/// </summary>
	private Dictionary<GUIText, bool> isLocked = new Dictionary<GUIText, bool>();
	
	private void Start()
	{
		// WaitForSeconds in ChangeState uses scaled time, so a scale left at 0 would stall the
		// slide animation.
		Time.timeScale = 1f;
		
		backButton = GameObject.Find("BackButton").guiTexture;
		// Every GUITexture in the scene except the back button counts as a clickable flag; its
		// texture name becomes the chosen country or opponent.
		flags = FindObjectsOfType<GUITexture>().Where(i => i != backButton).ToArray();
		difficultyBorders = GameObject.FindGameObjectsWithTag("Border").Select(i => i.GetComponent<Border>()).ToArray();
		
		titleText = GameObject.Find("StartLogo").guiText;
		countrySelector = GameObject.Find("CountrySelector");
		difficultySelector = GameObject.Find("DifficultySelector");
		
		countryPosition = countrySelector.transform.position;
		difficultyPosition = difficultySelector.transform.position;
		
		isLocked[novice] = false;
		isLocked[intermediate] = false;
		isLocked[expert] = false;

		if (State.IsPlayingTournament)
		{
			novice.text = "FRIENDLY";
			novice.color = State.IsFriendlyLocked ? Color.gray : Color.white;
			isLocked[novice] = State.IsFriendlyLocked;

			intermediate.text = "WORLD CUP";
			intermediate.color = State.IsWorldCupLocked ? Color.gray : Color.white;
			isLocked[intermediate] = State.IsWorldCupLocked;

			expert.text = "OLYMPICS";
			expert.color = State.IsOlympicsLocked ? Color.gray : Color.white;
			isLocked[expert] = State.IsOlympicsLocked;
		}
		else
		{
			novice.text = "TUTORIAL";
			novice.color = State.IsNoviceLocked ? Color.gray : Color.white;
			isLocked[novice] = State.IsNoviceLocked;

			intermediate.text = "NO NAME YET";
			intermediate.color = State.IsIntermediateLocked ? Color.gray : Color.white;
			isLocked[intermediate] = State.IsIntermediateLocked;

			expert.text = "EXPERT";
			expert.color = State.IsExpertLocked ? Color.gray : Color.white;
			isLocked[expert] = State.IsExpertLocked;
		}
		
		// Both arrays are indexed 0, 1, 2 for novice, intermediate and expert, matching
		// Settings.Difficulty below.
		var moneyToUnlock = State.IsPlayingTournament ? Constants.TournamentMoneyToUnlock : Constants.QuickGameMoneyToUnlock;
		var moneyPrize = State.IsPlayingTournament ? Constants.TournamentPrizeMoney : Constants.QuickGamePrizeMoney;
		
		if (isLocked[novice])
		{
			GameObject.Find("Novice64").guiText.text = "Unlock for " + moneyToUnlock[0] + "$";
		}
		else
		{
			GameObject.Find("Novice64").guiText.text = "Play for " + moneyPrize[0] + "$";
		}
		
		if (isLocked[intermediate])
		{
			GameObject.Find("Intermediate64").guiText.text = "Unlock for " + moneyToUnlock[1] + "$";
		}
		else
		{
			GameObject.Find("Intermediate64").guiText.text = "Play for " + moneyPrize[1] + "$";
		}
		
		if (isLocked[expert])
		{
			GameObject.Find("Expert64").guiText.text = "Unlock for " + moneyToUnlock[2] + "$";
		}
		else
		{
			GameObject.Find("Expert64").guiText.text = "Play for " + moneyPrize[2] + "$";
		}
		
		// Hides the country selector and leaves the title text unchanged.
		SetState(SelectionState.Difficulty);
	}
	
	private void Update()
	{
		// Input is ignored while a slide is running so a second click can't start an overlapping
		// ChangeState.
		if (isAnimating)
		{
			return;
		}
		
		if (state == SelectionState.Difficulty)   // stan 1
		{
			State1();
		}
		
		if (state == SelectionState.Country || state == SelectionState.Opponent)   // stan 2 lub 3
		{
			State2();
		}
	}
	
	private void State1()
	{
		// back na klawiaturze
		if (Input.GetKeyDown(Constants.BackKey))
		{
			Back1();
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			// back przycisk
			if (backButton.HitTest(Input.mousePosition))
			{
				Back1();
			}
			
			// Picks the first border whose rectangle contains the mouse, in tag-search order; null
			// when the click misses all of them.
			var diff = difficultyBorders.FirstOrDefault(i => i.Rectangle.Contains(Input.mousePosition));
			
			GUIText difficultyText = null;
			// Unity's object bool conversion is false for null, so a miss leaves difficultyText
			// null.
			if (diff)
			{
				difficultyText = diff.gameObject.guiText;
			}
			
			if (difficultyText)
			{
				var showMoneyLockedDialog = false;
				
				if (difficultyText == novice)
				{
					if (!isLocked[novice])
					{
						Settings.Difficulty = 0;
					}
					else
					{
						showMoneyLockedDialog = true;
					}
				}
				
				if (difficultyText == intermediate)
				{
					if (!isLocked[intermediate])
					{
						Settings.Difficulty = 1;
					}
					else
					{
						showMoneyLockedDialog = true;
					}
				}
				
				if (difficultyText == expert)
				{
					if (!isLocked[expert])
					{
						Settings.Difficulty = 2;
					}
					else
					{
						showMoneyLockedDialog = true;
					}
				}
				
				// Clicking a locked entry only sets this flag, so the menu stays on the difficulty
				// step.
				if (!showMoneyLockedDialog)
				{
					StartCoroutine(ChangeState(SelectionState.Country, 1));
				}
			}
		}
	}
	
	private void Back1()
	{
		GameObject.Find("Credits").guiText.enabled = false;
		Application.LoadLevel("Main");
	}
	
	private void State2()
	{
		// back na klawiaturze
		if (Input.GetKeyDown(Constants.BackKey))
		{
			Back2();
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			// Flags are tested before the back button, so a click over both counts as a flag pick.
			var flag = flags.FirstOrDefault(i => i.HitTest(Input.mousePosition));
			if (flag)
			{
				if (state == SelectionState.Country)
				{
					selectedCountry = flag.texture;
					Settings.Country = selectedCountry.name;
					
					// Tournaments skip the opponent step and load MainMenu straight after the
					// country.
					if (State.IsPlayingTournament)
					{
						GameObject.Find("Credits").guiText.enabled = false;
						Application.LoadLevel("MainMenu");
					}
					else
					{
						StartCoroutine(ChangeState(SelectionState.Opponent, 1));
					}
				}
				else if (state == SelectionState.Opponent)
				{
					selectedOpponent = flag.texture;
					Settings.Opponent = selectedOpponent.name;
					GameObject.Find("Credits").guiText.enabled = false;
					Application.LoadLevel("Game");
				}
			}
			else
			{
				// back przycisk
				if (backButton.HitTest(Input.mousePosition))
				{
					Back2();
				}
			}
		}
	}
	
	private void Back2()
	{
		if (state == SelectionState.Country)
		{
			StartCoroutine(ChangeState(SelectionState.Difficulty, -1));
		}
		else if (state == SelectionState.Opponent)
		{
			StartCoroutine(ChangeState(SelectionState.Country, -1));
		}
	}
	
	/// <summary>
	/// The parameter state is the target step and this.state the current one, so the first selector
	/// is the one now shown. A direction of 1 moves forward (leftward), -1 moves back.
	/// </summary>
	private IEnumerator ChangeState(SelectionState state, int direction)
	{
		isAnimating = true;

		var selector = this.state == SelectionState.Difficulty ? difficultySelector : countrySelector;
		var nextSelector = state == SelectionState.Difficulty ? difficultySelector : countrySelector;
		var nextPositionX = state == SelectionState.Difficulty ? difficultyPosition.x : countryPosition.x;

		var selectorPosition = selector.transform.position;
		var selectorPositionX = selectorPosition.x;

		// A direction of 1 slides left until x passes -3.2, and -1 slides right until x passes
		// 3.2, at 0.12 per step.
		while ((direction == 1 && selectorPositionX > -3.2f) || (direction == -1 && selectorPositionX < 3.2f))
		{
			// Starting from x 0, 27 steps of 0.12 reach -3.24 and end the loop.
			selectorPositionX -= 0.12f * direction;
			selectorPosition.x = selectorPositionX;
			selector.transform.position = selectorPosition;

			// The tiny wait resumes on a later frame, so speed is per frame.
			yield return new WaitForSeconds(0.0000000002f);
		}

		// Switching the step between the two slides activates the country selector before it
		// slides in, and when going back it hides it once it is off screen. Country to Opponent
		// slides the same country selector out and back in.
		SetState(state);

		// The incoming selector enters from the opposite edge: +3.2 going forward, -3.2 going
		// back.
		selectorPositionX = 3.2f * direction;
		selectorPosition = nextSelector.transform.position;
		while ((direction == 1 && selectorPositionX > nextPositionX) || (direction == -1 && selectorPositionX < nextPositionX))
		{
			selectorPositionX -= 0.08f * direction;

			// Clamps overshoot so the selector stops exactly at its home x; from 3.2 to a home of
			// 0, 40 steps of 0.08 arrive there.
			if (selectorPositionX < nextPositionX && direction == 1)
			{
				selectorPositionX = nextPositionX;
			}

			if (selectorPositionX > nextPositionX && direction == -1)
			{
				selectorPositionX = nextPositionX;
			}

			selectorPosition.x = selectorPositionX;
			nextSelector.transform.position = selectorPosition;

			yield return new WaitForSeconds(0.00000000001f);
		}

		// Waits one more frame before the borders refresh.
		yield return null;

		if (state == SelectionState.Difficulty)
		{
			var borders = difficultySelector.GetComponentsInChildren<Border>();
			foreach (var border in borders)
			{
				border.Refresh();
			}
		}

		isAnimating = false;
	}
	
	private void SetState(SelectionState state)
	{
		this.state = state;
		// Activated first so only the Difficulty step leaves it hidden.
		countrySelector.SetActive(true);
		
		if (state == SelectionState.Difficulty)
		{
			countrySelector.SetActive(false);
		}
		
		if (state == SelectionState.Country)
		{
			titleText.text = "CHOOSE YOUR COUNTRY!";
		}
		
		if (state == SelectionState.Opponent)
		{
			titleText.text = "CHOOSE YOUR OPPONENT!";
		}
	}
	
	private enum SelectionState
	{
		Difficulty,
		Country,
		Opponent
	}
}
