/*
 * Sets a level-select button's sprite once, at start, from saved PlayerPrefs progress. The
 * GameObject's name picks which of ten blocks applies. A level N button counts as unlocked when
 * the key BeatLevel(N-1) holds 1, and its LevelNStars value, from 0 to 3, then chooses one of that
 * level's four sprites. A locked button, a name that matches no block, or a star value outside 0–3
 * leaves the SpriteRenderer with whatever sprite it already had. The object needs a
 * SpriteRenderer, because each branch reads it through GetComponent.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {

	public Sprite LevelLocked;
	/// <summary>
	/// Four sprites per level, in order zero to three stars, assigned in the Inspector. The level
	/// number in each field name matches the button name and the stars key that Start reads.
	/// </summary>
	public Sprite Level1ZeroStars;
	public Sprite Level1OneStars;
	public Sprite Level1TwoStars;
	public Sprite Level1ThreeStars;
	public Sprite Level2ZeroStars;
	public Sprite Level2OneStars;
	public Sprite Level2TwoStars;
	public Sprite Level2ThreeStars;
	public Sprite Level3ZeroStars;
	public Sprite Level3OneStars;
	public Sprite Level3TwoStars;
	public Sprite Level3ThreeStars;
	public Sprite Level4ZeroStars;
	public Sprite Level4OneStars;
	public Sprite Level4TwoStars;
	public Sprite Level4ThreeStars;
	public Sprite Level5ZeroStars;
	public Sprite Level5OneStars;
	public Sprite Level5TwoStars;
	public Sprite Level5ThreeStars;
	public Sprite Level6ZeroStars;
	public Sprite Level6OneStars;
	public Sprite Level6TwoStars;
	public Sprite Level6ThreeStars;
	public Sprite Level7ZeroStars;
	public Sprite Level7OneStars;
	public Sprite Level7TwoStars;
	public Sprite Level7ThreeStars;
	public Sprite Level8ZeroStars;
	public Sprite Level8OneStars;
	public Sprite Level8TwoStars;
	public Sprite Level8ThreeStars;
	public Sprite Level9ZeroStars;
	public Sprite Level9OneStars;
	public Sprite Level9TwoStars;
	public Sprite Level9ThreeStars;
	public Sprite Level10ZeroStars;
	public Sprite Level10OneStars;
	public Sprite Level10TwoStars;
	public Sprite Level10ThreeStars;

	// Use this for initialization
	void Start () {

		// This runs on every start, so the Level1 unlock check below always passes, even on a
		// fresh install with no saved progress.
		PlayerPrefs.SetInt ("BeatLevel0", 1);

		// The name comparison is exact, so "Level1" does not also match "Level10". Only one of the
		// ten blocks can run for a given object.
		if (this.gameObject.name == "Level1" && PlayerPrefs.GetInt ("BeatLevel0") == 1) {

			// GetInt returns 0 for a missing key, so an unlocked level that has never been scored
			// shows its zero-star sprite.
			if (PlayerPrefs.GetInt ("Level1Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level1ZeroStars;
			}
			
			// These are separate ifs rather than else-ifs, but at most one can match, because each
			// tests a different value of the same key.
			if (PlayerPrefs.GetInt ("Level1Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level1OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level1Stars") == 2) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level1TwoStars;
			}
			// A stored value above 3, such as 4, matches none of the four checks and leaves the
			// sprite unchanged.
			if (PlayerPrefs.GetInt ("Level1Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level1ThreeStars;
			}
		}

		// Level 2 unlocks only once BeatLevel1 is 1. If BeatLevel1 is missing or 0, the stars key
		// is never read and the sprite stays as it was.
		if (this.gameObject.name == "Level2" && PlayerPrefs.GetInt ("BeatLevel1") == 1) {
			
			if (PlayerPrefs.GetInt ("Level2Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level2ZeroStars;
			}
			
			if (PlayerPrefs.GetInt ("Level2Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level2OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level2Stars") == 2) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level2TwoStars;
			}
			// Example: BeatLevel1 = 1 and Level2Stars = 3 select Level2ThreeStars.
			if (PlayerPrefs.GetInt ("Level2Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level2ThreeStars;
			}
		}

		// Levels 3 to 10 repeat the same pattern, each gated on the previous level's BeatLevel
		// key.
		if (this.gameObject.name == "Level3" && PlayerPrefs.GetInt ("BeatLevel2") == 1) {
			
			if (PlayerPrefs.GetInt ("Level3Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level3ZeroStars;
			}
			
			if (PlayerPrefs.GetInt ("Level3Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level3OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level3Stars") == 2) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level3TwoStars;
			}
			if (PlayerPrefs.GetInt ("Level3Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level3ThreeStars;
			}
		}

		// Example: a button named Level4 with BeatLevel3 = 1 and Level4Stars = 2 ends up showing
		// Level4TwoStars.
		if (this.gameObject.name == "Level4" && PlayerPrefs.GetInt ("BeatLevel3") == 1) {
			
			if (PlayerPrefs.GetInt ("Level4Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level4ZeroStars;
			}
			
			if (PlayerPrefs.GetInt ("Level4Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level4OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level4Stars") == 2) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level4TwoStars;
			}
			if (PlayerPrefs.GetInt ("Level4Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level4ThreeStars;
			}
		}

		// A negative star value also matches none of the checks, so the button keeps its earlier
		// sprite.
		if (this.gameObject.name == "Level5" && PlayerPrefs.GetInt ("BeatLevel4") == 1) {
			
			if (PlayerPrefs.GetInt ("Level5Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level5ZeroStars;
			}
			
			if (PlayerPrefs.GetInt ("Level5Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level5OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level5Stars") == 2) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level5TwoStars;
			}
			if (PlayerPrefs.GetInt ("Level5Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level5ThreeStars;
			}
		}

		// Level 6 depends only on BeatLevel5. The flags for earlier levels are not checked here.
		if (this.gameObject.name == "Level6" && PlayerPrefs.GetInt ("BeatLevel5") == 1) {
			
			if (PlayerPrefs.GetInt ("Level6Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level6ZeroStars;
			}
			
			if (PlayerPrefs.GetInt ("Level6Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level6OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level6Stars") == 2) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level6TwoStars;
			}
			if (PlayerPrefs.GetInt ("Level6Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level6ThreeStars;
			}
		}

		// With BeatLevel6 = 1 but no Level7Stars key, GetInt returns 0 and Level7ZeroStars is
		// shown.
		if (this.gameObject.name == "Level7" && PlayerPrefs.GetInt ("BeatLevel6") == 1) {
			
			if (PlayerPrefs.GetInt ("Level7Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level7ZeroStars;
			}
			
			if (PlayerPrefs.GetInt ("Level7Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level7OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level7Stars") == 2) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level7TwoStars;
			}
			if (PlayerPrefs.GetInt ("Level7Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level7ThreeStars;
			}
		}

		// Each block repeats the GetInt call for every comparison, so all four checks read the
		// same stored value.
		if (this.gameObject.name == "Level8" && PlayerPrefs.GetInt ("BeatLevel7") == 1) {
			
			if (PlayerPrefs.GetInt ("Level8Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level8ZeroStars;
			}
			
			if (PlayerPrefs.GetInt ("Level8Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level8OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level8Stars") == 2) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level8TwoStars;
			}
			if (PlayerPrefs.GetInt ("Level8Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level8ThreeStars;
			}
		}

		// Level 9 unlocks on BeatLevel8. The key names must stay in step with those
		// LevelButtonClick builds as "BeatLevel" + (i - 1).
		if (this.gameObject.name == "Level9" && PlayerPrefs.GetInt ("BeatLevel8") == 1) {
			
			if (PlayerPrefs.GetInt ("Level9Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level9ZeroStars;
			}
			
			if (PlayerPrefs.GetInt ("Level9Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level9OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level9Stars") == 2) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level9TwoStars;
			}
			if (PlayerPrefs.GetInt ("Level9Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level9ThreeStars;
			}
		}

		// This last block pairs the name Level10 with BeatLevel9 and Level10Stars. An eleventh
		// level would need its own block, four more sprite fields and new keys, and
		// LevelButtonClick's loop also stops at 10.
		if (this.gameObject.name == "Level10" && PlayerPrefs.GetInt ("BeatLevel9") == 1) {
			
			if (PlayerPrefs.GetInt ("Level10Stars") == 0) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level10ZeroStars;
			}
			
			if (PlayerPrefs.GetInt ("Level10Stars") == 1) {
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level10OneStars;
			}
			
			if (PlayerPrefs.GetInt ("Level10Stars") == 2) {
				// Example: Level10Stars = 2 with BeatLevel9 = 1 shows Level10TwoStars.
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level10TwoStars;
			}
			if (PlayerPrefs.GetInt ("Level10Stars") == 3) {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = Level10ThreeStars;
			}
		}

		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
