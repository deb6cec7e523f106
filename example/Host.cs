// The example host: does the part of the engine and of NGUI's camera for the game. It builds the menu
// scene at start-up, then takes a player's commands, one a line, from standard input (README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host
{
	/// <summary>
	/// Each "frames N" command passes this value to EngineLoop.Step N times, so "frames 50" steps
	/// 50 × 0.02 = 1.0 in total.
	/// </summary>
	private const float frameLength = 0.02f;
	/// <summary>
	/// Holds the object that last got OnPress(true), so "release" sends OnPress(false) to that same
	/// object. It is null when nothing is held.
	/// </summary>
	private GameObject pressed;

	public Host()
	{
		// float.Parse and the printed vectors then use '.' as the decimal separator on any
		// machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The builder is installed before the first LoadLevel call, so loading the menu can
		// already use Scenes.Build.
		Application.levelBuilder = Scenes.Build;
		Application.LoadLevel(Constants.SCENE_MENU);
	}

	public static void Main()
	{
		Host host = new Host();
		// Reads commands until end of input, when ReadLine returns null.
		for (string line; (line = Console.ReadLine()) != null;)
			host.Execute(line);
	}

	public void Execute(string line)
	{
		// RemoveEmptyEntries drops empty words from repeated spaces. A blank line gives no words
		// at all, which FirstOrDefault turns into the null case.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The words after the command are rejoined with single spaces, so a name such as "Main
		// Camera" survives the split.
		string rest = string.Join(" ", words.Skip(1));
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "load":
				Application.LoadLevel(rest);
				break;
			case "frames":
				// words[1] must be an integer, or int.Parse throws. A count of 0 or less steps
				// nothing.
				for (int i = int.Parse(words[1]); i > 0; i--)
					EngineLoop.Step(frameLength);
				break;
			case "click":
				Reach(rest)?.SendMessage("OnClick");
				break;
			case "press":
				// pressed is replaced even when Reach fails, so after a failed press, "release"
				// has nothing to send.
				pressed = Reach(rest);
				pressed?.SendMessage("OnPress", true);
				break;
			case "release":
				if (pressed != null)
					pressed.SendMessage("OnPress", false);
				pressed = null;
				break;
			case "send":
				// Takes the form "send <object> <message> [number]". The object name is one word,
				// and the message argument is null when no number is given.
				Find(words[1])?.SendMessage(words[2], words.Length > 3 ? float.Parse(words[3]) : null);
				break;
			case "move":
				// The last three words are x, y and z, and everything between them and the command
				// is the path. For "move Main Camera 0 8 -12", Take(6 - 4 = 2) gives "Main Camera"
				// and the position (0, 8, -12).
				GameObject moved = Find(string.Join(" ", words.Skip(1).Take(words.Length - 4)));
				if (moved != null)
					moved.transform.position = new Vector3(float.Parse(words[^3]), float.Parse(words[^2]), float.Parse(words[^1]));
				break;
			case "touch":
				// Only "began" gives TouchPhase.Began; any other word gives Ended.
				Input.SetTouch(words[1] == "began" ? TouchPhase.Began : TouchPhase.Ended, new Vector2(float.Parse(words[2]), float.Parse(words[3])));
				break;
			case "enter":
			case "stay":
			case "exit":
				// Builds the message name from the command, for example "stay" becomes
				// "OnTriggerStay". Trigger messages carry the other collider itself.
				Contact("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), rest, c => c);
				break;
			case "collide":
				Contact("OnCollisionEnter", rest, c => new Collision(c));
				break;
			case "show":
				// An empty rest lists every object that has a Transform; otherwise only the named
				// one is listed. A null from Find is skipped, and the coin count prints either
				// way.
				foreach (GameObject go in rest == "" ? Object.FindObjectsOfType<Transform>().Select(t => t.gameObject) : new[] { Find(rest) })
				{
					if (go != null)
						Console.WriteLine(Describe(go));
				}
				Console.WriteLine("coins: " + UserPrefs.totalCoins);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	// An active object by name, or by a path such as EvolveMenu/btnBack.
	private static GameObject Find(string path)
	{
		// Splits at the first '/' only: the root is found by name, and the whole remainder, deeper
		// slashes included, goes to transform.Find.
		string[] parts = path.Split('/', 2);
		GameObject go = GameObject.Find(parts[0]);
		if (go != null && parts.Length > 1)
			go = go.transform.Find(parts[1])?.gameObject;
		// An inactive object counts as not found.
		if (go != null && go.activeInHierarchy)
			return go;
		Console.WriteLine("no active object " + path);
		return null;
	}

	// What a touch reaches, as with NGUI: an active object whose collider, if it has one, is enabled.
	private static GameObject Reach(string path)
	{
		GameObject go = Find(path);
		// Objects without a collider pass, as do objects whose collider is enabled.
		if (go == null || go.GetComponent<Collider>() == null || go.GetComponent<Collider>().enabled)
			return go;
		Console.WriteLine(path + " cannot be touched: its collider is off");
		return null;
	}

	// A contact between the player's collider and the object's, told to both, as physics would.
	private static void Contact(string message, string path, Func<Collider, object> argument)
	{
		GameObject other = Find(path);
		GameObject player = GameObject.FindWithTag("Player");
		if (other == null || player == null)
			return;
		// Each side receives the other side's collider. DontRequireReceiver keeps a message that
		// nobody handles from raising an error.
		other.SendMessage(message, argument(player.GetComponent<Collider>()), SendMessageOptions.DontRequireReceiver);
		player.SendMessage(message, argument(other.GetComponent<Collider>()), SendMessageOptions.DontRequireReceiver);
	}

	private static string Describe(GameObject go)
	{
		// Prints the name, position and Euler rotation, then adds one " | " section for each
		// component below that the object has.
		return go.name + " at " + go.transform.position + " facing " + go.transform.rotation.eulerAngles
			+ Widget<UILabel>(go, l => $"label \"{l.text}\" alpha {l.alpha:0.##}")
			+ Widget<UISprite>(go, s => "sprite " + s.spriteName)
			+ Widget<UISlider>(go, s => $"slider {s.sliderValue:0.###}")
			+ Widget<UIPanel>(go, p => $"panel alpha {p.alpha:0.##}")
			+ Widget<UICheckbox>(go, c => "checked " + c.isChecked)
			+ Widget<Renderer>(go, r => $"shown {r.enabled} alpha {r.material.color.a:0.##} offset {r.material.GetTextureOffset("_MainTex").x:0.##}, {r.material.GetTextureOffset("_MainTex").y:0.##}")
			+ Widget<GUITexture>(go, g => $"alpha {g.color.a:0.##}");
	}

	private static string Widget<T>(GameObject go, Func<T, string> describe) where T : Component
	{
		T widget = go.GetComponent<T>();
		// A missing component adds an empty string, so it leaves no trace in the line.
		return widget == null ? "" : " | " + describe(widget);
	}
}
