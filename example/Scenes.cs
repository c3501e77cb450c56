using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The build's scenes, by index: the objects that each script looks up or is handed, nothing more.
/// Each Sprite, Texture, Material or GUISkin that a public field needs is a blank placeholder
/// named after the field; a flag's texture is named after its country id.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Position in this table is the build index: LevelSelect 0, Level1 to Level10 are 1 to 10,
	/// GameOver 11, GameStartMenu 12, MainMenu 13, ads 14. Inserting an entry moves every index
	/// after it.
	/// </summary>
	public static readonly KeyValuePair<string, Action>[] Table =
	{
		Scene("LevelSelect", LevelSelect),
		// Spawners in lanes at y 6; bubbles rise, so theirs stand below the player.
		Level(typeof(Level1Script), "spawner", 6, new[] { typeof(MowerMovement) }),
		Level(typeof(Level2Script), "spawner", 6, new[] { typeof(ShurikanUpMovement) }),
		Level(typeof(Level3Script), "spawner", 6, new[] { typeof(BallMovement) }),
		Level(typeof(Level4Script), "spawner", 6, new[] { typeof(CarMovement) }),
		Level(typeof(Level5Script), "spawner", 6, new[] { typeof(BulletMovement) }),
		Level(typeof(Level6Script), "spawner", -6, new[] { typeof(BubbleMovement) }),
		Level(typeof(Level7Script), "car spawner|ball spawner", 6, new[] { typeof(CarMovement) }, new[] { typeof(BallMovement) }),
		Level(typeof(Level8Script), "spawner", 6, new[] { typeof(LightningMovement) }),
		Level(typeof(Level9Script), "spawner|ball spawner", 6, new[] { typeof(BallMovement), typeof(ChessSprites) }),
		Level(typeof(Level10Script), "spawner", 6, new[] { typeof(BulletMovement) }),
		Scene("GameOver", () => Make("GameOverMenu", typeof(DDGameOverMenu))),
		Scene("GameStartMenu", GameStartMenu),
		Scene("MainMenu", TournamentBracket),
		Scene("ads", Ads),
	};

	/// <summary>
	/// GameStartMenu uses the first eight ids. TournamentBracket uses all fifteen, one per flag, so
	/// a flag added there needs another id here.
	/// </summary>
	private static readonly string[] Countries = { "PL", "DE", "FR", "ES", "IT", "GB", "US", "BR", "NL", "PT", "SE", "JP", "AR", "MX", "CA" };

	private static KeyValuePair<string, Action> Scene(string name, Action setup)
	{
		return new KeyValuePair<string, Action>(name, setup);
	}

	/// <summary>
	/// A scene object with these components, their placeholder fields filled.
	/// </summary>
	private static GameObject Make(string name, params Type[] components)
	{
		GameObject o = new GameObject(name);
		foreach (Type type in components)
		{
			Fill(o.AddComponent(type));
		}
		return o;
	}

	private static void Fill(object component)
	{
		// Only public fields that are still null get filled, so values set by a component's own
		// initialisers stay. Fields of other types stay null.
		foreach (FieldInfo field in component.GetType().GetFields().Where(f => f.GetValue(component) == null))
		{
			if (field.FieldType == typeof(Sprite) || field.FieldType == typeof(Texture) || field.FieldType == typeof(Material) || field.FieldType == typeof(GUISkin))
			{
				// Each asset type needs a public parameterless constructor. The asset takes the
				// field's name, so a printed sprite or texture shows which field it fills.
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				asset.name = field.Name;
				field.SetValue(component, asset);
			}
		}
	}

	/// <summary>
	/// Call this before Under. Parenting keeps the world position, so the coordinates given here
	/// survive.
	/// </summary>
	private static GameObject At(this GameObject o, float x, float y, float z = 0)
	{
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	private static GameObject Under(this GameObject o, GameObject parent)
	{
		o.transform.parent = parent.transform;
		return o;
	}

	private static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera", typeof(Camera)).At(0, 0, -10);
		// Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";
		return camera;
	}

	private static GUIText Text(string name, string text, float x, float y, int fontSize, params Type[] components)
	{
		// GUIText comes first, ahead of the extra components. Positions are viewport shares:
		// 0.3,0.95 on 1334 by 750 puts the text's left edge at x 400.2 and its top at y 712.5.
		GUIText guiText = Make(name, components.Prepend(typeof(GUIText)).ToArray()).At(x, y).guiText;
		guiText.text = text;
		guiText.fontSize = fontSize;
		return guiText;
	}

	private static GUITexture Picture(string name, string texture, float x, float y, float width, float height)
	{
		// localScale holds the width and height as viewport shares. BackButton on 1334 by 750
		// gives a rect at 26.68,652.5 sized 80.04 by 75.
		GameObject o = Make(name, typeof(GUITexture)).At(x, y);
		o.transform.localScale = new Vector3(width, height, 1);
		o.guiTexture.texture = new Texture { name = texture };
		return o.guiTexture;
	}

	private static void LevelSelect()
	{
		for (int i = 1; i <= 10; i++)
		{
			GameObject button = Make("Level" + i, typeof(SpriteRenderer), typeof(BoxCollider), typeof(LevelButton), typeof(LevelButtonClick));
			// Five to a row, three units apart: Level1 at -6,2, Level5 at 6,2, Level6 at -6,-1,
			// Level10 at 6,-1.
			button.At(-6 + 3 * ((i - 1) % 5), 2 - 3 * ((i - 1) / 5));
			button.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "LevelLocked" };
		}
	}

	/// <summary>
	/// A level: the player "Controllers" at 0,-3, four spawners for each tag at height y, and one
	/// prefab for each Rigidbody field of the level's script, with the components given for it.
	/// </summary>
	private static KeyValuePair<string, Action> Level(Type script, string tags, float y, params Type[][] prefabComponents)
	{
		// "Level3Script" gives the scene name "Level3".
		return Scene(script.Name.Replace("Script", ""), () =>
		{
			GameObject camera = MainCamera();
			GameObject background = Make("Background Image", typeof(RatioScreen), typeof(CameraMover));
			Make("Pause", typeof(PauseGame));
			GameObject player = Make("Controllers", typeof(BoxCollider), typeof(PlayerMove), typeof(PlayerHealth)).At(0, -3);
			player.tag = "Player";
			player.GetComponent<PlayerMove>().theCamera = camera;
			background.GetComponent<CameraMover>().target = player.transform;
			// Each tag gets four spawners at x -4, -2, 2 and 4. The tag is also the object's name.
			foreach (string tag in tags.Split('|'))
			{
				foreach (float x in new[] { -4f, -2f, 2f, 4f })
				{
					Make(tag).At(x, y).tag = tag;
				}
			}
			Component level = Make("Level", script).GetComponent(script.Name);
			// The i-th Rigidbody field gets the i-th component list. Fields past the last list
			// reuse the last one.
			FieldInfo[] prefabFields = script.GetFields().Where(f => f.FieldType == typeof(Rigidbody)).ToArray();
			for (int i = 0; i < prefabFields.Length; i++)
			{
				// The prefab's name is the field's name with its first letter upper-cased:
				// "carPrefab" gives "CarPrefab".
				string name = char.ToUpper(prefabFields[i].Name[0]) + prefabFields[i].Name.Substring(1);
				GameObject prefab = Engine.Prefab(name);
				prefab.tag = "bullet";
				foreach (Type type in new[] { typeof(BoxCollider), typeof(Rigidbody), typeof(SpriteRenderer) }.Concat(prefabComponents[Math.Min(i, prefabComponents.Length - 1)]))
				{
					Fill(prefab.AddComponent(type));
				}
				prefab.GetComponent<SpriteRenderer>().sprite = new Sprite { name = name };
				// The field is handed the Rigidbody component, not the GameObject.
				prefabFields[i].SetValue(level, prefab.GetComponent<Rigidbody>());
			}
			foreach (Type button in new[] { typeof(ClickMenuButton), typeof(ClickPlayAgainButton) })
			{
				// ClickMenuButton gives "MenuButton", ClickPlayAgainButton "PlayAgainButton".
				string name = button.Name.Replace("Click", "");
				Make(name, typeof(SpriteRenderer), typeof(BoxCollider), button).GetComponent<SpriteRenderer>().sprite = new Sprite { name = name };
			}
		});
	}

	private static void GameStartMenu()
	{
		MainCamera();
		Picture("BackButton", "BackButton", 0.05f, 0.92f, 0.06f, 0.1f);
		Text("StartLogo", "PING PONG", 0.3f, 0.95f, 48, typeof(AspectRatioCorrector));
		Text("Credits", "Credits", 0.8f, 0.05f, 16);
		GameObject countries = Make("CountrySelector");
		for (int i = 0; i < 8; i++)
		{
			// Four flags per row: flag 0 at 0.2,0.6, flag 3 at 0.8,0.6, flag 4 at 0.2,0.3.
			Picture("Flag" + Countries[i], Countries[i], 0.2f + 0.2f * (i % 4), 0.6f - 0.3f * (i / 4), 0.12f, 0.16f).gameObject.Under(countries);
		}
		GameObject difficulties = Make("DifficultySelector");
		GUIText[] texts = new[] { "Novice", "Intermediate", "Expert" }.Select((name, i) =>
		{
			// Rows sit at y 0.7, 0.5 and 0.3. Each row also gets an empty companion text, e.g.
			// "Novice64", at x 0.7, outside the selector.
			GUIText text = Text(name, name, 0.4f, 0.7f - 0.2f * i, 40, typeof(Border));
			text.gameObject.tag = "Border";
			text.gameObject.GetComponent<Border>().minWidth = 0.3f;
			text.gameObject.Under(difficulties);
			Text(name + "64", "", 0.7f, 0.7f - 0.2f * i, 24);
			return text;
		}).ToArray();
		// Fill only sets asset fields, so the GUIText fields are assigned here.
		GameStartMenu menu = Make("GameStartMenu", typeof(GameStartMenu)).GetComponent<GameStartMenu>();
		menu.novice = texts[0];
		menu.intermediate = texts[1];
		menu.expert = texts[2];
	}

	private static void TournamentBracket()
	{
		MainCamera();
		string[][] rows =
		{
			new[] { "flagm30", "flagm28", "flagm32", "flagm33", "flagm34", "flagm35", "flagm36", "flagm37" },
			new[] { "flagm29", "flagm31", "flagm38", "flagm39" },
			new[] { "flagm40", "flagm41" },
			new[] { "flagm42" },
		};
		int country = 0;
		for (int row = 0; row < rows.Length; row++)
		{
			for (int i = 0; i < rows[row].Length; i++)
			{
				// A row's n flags share 0.8 of the height, each centred in its slot. With 8 flags
				// the first sits at 0.85; a lone flag sits at 0.5.
				float y = 0.9f - (i + 0.5f) * 0.8f / rows[row].Length;
				// The index runs on across rows, so the fifteen flags take the fifteen ids in
				// order.
				Picture(rows[row][i], Countries[country++], 0.1f + 0.2f * row, y, 0.06f, 0.08f);
			}
		}
		Text("RoundText", "", 0.8f, 0.9f, 32);
		Text("VersusText", "VS", 0.8f, 0.6f, 32);
		Text("PlayButton", "Play", 0.8f, 0.3f, 40, typeof(Border)).gameObject.GetComponent<Border>().minWidth = 0.15f;
		FlagConnector connector = Make("FlagConnector", typeof(FlagConnector)).GetComponent<FlagConnector>();
		// These lookups work only because the pictures above already exist.
		connector.flag1 = GameObject.Find("flagm30");
		connector.flag2 = GameObject.Find("flagm28");
		connector.flag3 = GameObject.Find("flagm29");
		Make("Tournament", typeof(Tournament));
	}

	private static void Ads()
	{
		// Only ShowBanner carries a GUIText, which the ads test reads.
		Make("ShowBanner", typeof(GUIText), typeof(BoxCollider), typeof(clickToShowBanner));
		Make("HideBanner", typeof(BoxCollider), typeof(clickToHideBanner));
		Make("ShowMargin", typeof(BoxCollider), typeof(clickToShowMargin));
		Make("ShowRules", typeof(BoxCollider), typeof(clickToShowRules));
		Make("MarginAndAlign", typeof(BoxCollider), typeof(clickToShowMarginAndThenAlign));
		Make("LoadInterstitial", typeof(BoxCollider), typeof(clicktoloadinterstitial));
		Make("AdmobVNTISObject", typeof(AdmobVNTIS));
		Make("AdmobVNTISInterstitialObject", typeof(AdmobVNTIS_Interstitial));
		Make("Chartboost", typeof(Chartboost));
	}
}
