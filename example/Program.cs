using System;
using System.Globalization;
using System.IO;
using System.Linq;
using StoreUrlBuilder;
using UnityEngine;
using Vectrosity;

/// <summary>
/// Plays the engine host's part: builds each scene in code (Scenes), runs the stand-in engine's
/// frames, takes the player's input as typed commands and prints what the screen shows.
/// </summary>
public class Host
{
	private readonly TextWriter output;

	public Host(TextWriter output)
	{
		this.output = output;
		// The scene list is cleared before it is filled, so a second Host in the same process does
		// not list each scene twice.
		Engine.Reset();
		Engine.Log = output.WriteLine;
		Engine.Scenes.Clear();
		Engine.Scenes.AddRange(Scenes.Table);
		// Default screen size until a "size" command changes it.
		Screen.width = 1334;
		Screen.height = 750;
	}

	public static void Main()
	{
		// Parse calls without an explicit culture then read "." as the decimal point on any
		// machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Host host = new Host(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			host.Run(line);
		}
	}

	/// <summary>
	/// Runs one command line.
	/// </summary>
	public void Run(string line)
	{
		// Words are split on single spaces, so a double space gives an empty word. "send
		// Chartboost ShowAd" gives words[0] "send" and rest "Chartboost ShowAd". A blank line
		// gives words[0] "" and falls to that case.
		string[] words = line.Trim().Split(' ');
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length + 1) : "";
		int index;
		switch (words[0])
		{
			case "scene":
				// A number loads by build index, anything else by name, so a scene whose name is
				// all digits can only be reached by index.
				if (int.TryParse(rest, out index))
				{
					Application.LoadLevel(index);
				}
				else
				{
					Application.LoadLevel(rest);
				}
				// After a load or an input a frame runs, so scripts react before the next command.
				// Touch, release and type wait for a later frame.
				Engine.Frame();
				break;
			case "frames":
				// Zero or a negative count runs no frame. A count that is not a number throws and
				// ends Main.
				for (int i = int.Parse(rest); i > 0; i--)
				{
					Engine.Frame();
				}
				break;
			case "click":
				WithObject(rest, o => Engine.Press(o));
				Engine.Frame();
				break;
			case "mouse":
				Engine.MouseDown(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				Engine.Frame();
				break;
			case "touch":
				Engine.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "release":
				Engine.Release();
				break;
			case "key":
				Engine.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				Engine.Frame();
				break;
			case "button":
				Engine.PressButton(rest);
				Engine.Frame();
				break;
			case "type":
				Engine.Type(rest);
				break;
			case "pref":
				// The value is everything after the key. "pref Best 5" stores the int 5, "pref
				// Name Ann Lee" the string "Ann Lee". A string that parses as a number is always
				// stored as an int.
				string value = rest.Substring(words[1].Length).Trim();
				if (int.TryParse(value, out index))
				{
					PlayerPrefs.SetInt(words[1], index);
				}
				else
				{
					PlayerPrefs.SetString(words[1], value);
				}
				break;
			case "send":
				// The last word is the message and everything before it is the object name, which
				// may hold spaces. With no space the Substring call throws.
				WithObject(rest.Substring(0, rest.LastIndexOf(' ')), o => Engine.SendMessage(o, words.Last()));
				break;
			case "size":
				Screen.width = int.Parse(words[1]);
				Screen.height = int.Parse(words[2]);
				break;
			case "where":
				WithObject(rest, o => output.WriteLine("{0} {1}", o.name, Numbers(o.transform.position.x, o.transform.position.y, o.transform.position.z)));
				break;
			case "deeplink":
				output.WriteLine(MarketPlaceHelper.GetDeepLink());
				break;
			case "screen":
				PrintScreen();
				break;
			case "":
				break;
			default:
				output.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	private void WithObject(string name, Action<GameObject> action)
	{
		GameObject o = GameObject.Find(name);
		// The implicit bool also treats a destroyed object as missing.
		if (o)
		{
			action(o);
		}
		else
		{
			output.WriteLine("no object " + name);
		}
	}

	private void PrintScreen()
	{
		// Order of the dump: immediate GUI first, then objects in list order, then lines, then
		// clone counts.
		foreach (string drawn in Engine.Gui)
		{
			output.WriteLine(drawn);
		}
		foreach (GameObject o in Engine.Objects)
		{
			GUIText text = o.guiText;
			if (text && text.enabled)
			{
				Rect r = text.GetScreenRect();
				output.WriteLine("text {0} \"{1}\" {2}", o.name, text.text, Numbers(r.x, r.y, r.width, r.height));
			}
			GUITexture texture = o.guiTexture;
			if (texture && texture.enabled)
			{
				Rect r = texture.GetScreenRect();
				output.WriteLine("texture {0} {1} {2}", o.name, texture.texture, Numbers(r.x, r.y, r.width, r.height));
			}
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if (sprite && sprite.enabled)
			{
				output.WriteLine("sprite {0} {1}", o.name, sprite.sprite);
			}
		}
		foreach (VectorLine line in VectorLine.Drawn)
		{
			// A point's coordinates are joined by commas and points by spaces, as in "1,2 3,4".
			output.WriteLine("line {0} {1}", line.name, string.Join(" ", line.points.Select(p => Numbers(p.x, p.y).Replace(' ', ','))));
		}
		foreach (var clones in Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).GroupBy(o => o.name))
		{
			output.WriteLine("count {0} {1}", clones.Key, clones.Count());
		}
	}

	private static string Numbers(params float[] values)
	{
		// Up to two decimals, trailing zeros dropped: 2 gives "2", 0.5 "0.5", 1.234 "1.23".
		return string.Join(" ", values.Select(v => v.ToString("0.##", CultureInfo.InvariantCulture)));
	}
}
