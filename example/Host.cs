// The console host: does Unity's part for the game's scripts on the engine stand-in of stubs/.
// It registers the levels in build order, loads level 0 and plays the commands read from standard
// input, one a line (see README).
using System;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Start builds level 0 first; then each line of standard input is run as one command until
	/// ReadLine returns null at the end of input.
	/// </summary>
	static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		Engine.levels.Clear();
		// The list index is the level number that LoadLevel and the load command take: 0 menu, 1
		// SceneOne, 2 SceneTwo, 3 SceneThree, 4 SceneFive, 5 Scene8, 6 LastScene. Frame calls the
		// entry after Clear(false) has removed the last level's unkept objects.
		Engine.levels.AddRange(new Action[] { MainMenu, () => Only<SceneOne>(), () => Only<SceneTwo>(), SceneThree, SceneFive, () => Only<Scene8>(), LastScene });
		// Clear(true) also destroys objects kept by DontDestroyOnLoad, so a second Start begins
		// from an empty world. A destroyed GameManager then equals null, so the next line makes a
		// fresh one.
		Engine.Clear(true);
		// Kept across levels; made now so that its Inspector values can be set.
		_ = GameManager.Instance;
		// LoadLevel only records the index, and the level is built at the end of Frame. Its
		// behaviours get Start on the frame after.
		Application.LoadLevel(0);
		Engine.Frame();
	}

	static void MainMenu()
	{
		Only<MainMenu>().gameObject.AddComponent<Links_Fun>();
		Transform bg = Only<BgSoundScript>().transform;
		// s_bg and s_bg2 hang under this object, and the tests look them up by those names.
		bg.name = "BgSound";
		new GameObject("s_bg").transform.parent = bg;
		new GameObject("s_bg2").transform.parent = bg;
	}

	static void SceneThree()
	{
		GameObject line = new GameObject("heart_line");
		// The object starts inactive; the tests expect it active after the heart checker's drag.
		line.SetActive(false);
		SceneThree scene = Only<SceneThree>();
		scene.heart_line = line;
		// Setting a component's name renames its GameObject, so commands address it as "Scene_3"
		// rather than "SceneThree".
		scene.name = "Scene_3";
	}

	static void SceneFive()
	{
		Only<SceneFive>().Balloons = new GameObject[] { Balloon("Gift_Balloon", "balloon"), Balloon("Empty_Balloon", "empty") };
	}

	// A prefab outside the scene.
	static GameObject Balloon(string name, string tag)
	{
		GameObject balloon = new GameObject(name);
		balloon.tag = tag;
		balloon.AddComponent<DestroyBallon>();
		balloon.AddComponent<BoxCollider2D>();
		// Asset takes the balloon out of the live list, so Find, Frame and FindObjectOfType skip
		// it. Only Instantiate's "(Clone)" copies take part in the scene.
		return Engine.Asset(balloon);
	}

	static void LastScene()
	{
		Only<LastScene>();
		new GameObject("RateUs").AddComponent<RateUSDailouge>().transform.position = new Vector2(0, 10);
	}

	static T Only<T>() where T : Component, new()
	{
		// The object is named after the type, so a command can reach the component by that name,
		// as in "press MainMenu play_btn".
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	public static void Run(string line)
	{
		string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// An empty or all-space line splits into nothing and does nothing.
			switch (p.Length == 0 ? "" : p[0])
			{
			case "":
				break;
			case "wait":
				// Frames run until half a frame or less is left, which absorbs float rounding.
				// With "wait 0.1" and 0.02 s frames, s goes 0.1, 0.08, 0.06, 0.04, 0.02, giving
				// five frames.
				for (float s = float.Parse(p[1]); s > Time.deltaTime / 2; s -= Time.deltaTime)
					Engine.Frame();
				break;
			case "tap":
				// Two numbers give a world point. One name gives that object's position, or the
				// origin of a new placeholder when nothing has that name.
				Vector3 at = p.Length > 2 ? new Vector2(float.Parse(p[1]), float.Parse(p[2])) : GameObject.Find(p[1]).transform.position;
				Pointer(at, true, false);
				Pointer(at, false, true);
				break;
			case "drag":
				Vector3 from = GameObject.Find(p[1]).transform.position, to = GameObject.Find(p[2]).transform.position;
				// Five frames at 0, 0.25, 0.5, 0.75 and 1 of the way, pressed on the first only,
				// then a sixth frame lets go on the target.
				for (int i = 0; i < 5; i++)
					Pointer(Vector3.Lerp(from, to, i / 4f), i == 0, false);
				Pointer(to, false, true);
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(p[1]);
				Engine.Frame();
				// Clearing last as well as key lets the same key read as newly pressed on a later
				// command.
				Input.key = Input.last = KeyCode.None;
				break;
			case "press":
				GameObject.Find(p[1]).SendMessage(p[2]);
				break;
			case "set":
				// Every component on the object with a public field of that name gets the value. A
				// Vector3 field takes "x,y" as a point with z 0, and any other field has the text
				// converted to its type.
				foreach (Component c in GameObject.Find(p[1]).GetComponents<Component>())
				{
					FieldInfo f = c.GetType().GetField(p[2]);
					string[] v = p[3].Split(',');
					if (f != null)
						f.SetValue(c, f.FieldType == typeof(Vector3) ? (Vector3)new Vector2(float.Parse(v[0]), float.Parse(v[1])) : Convert.ChangeType(p[3], f.FieldType));
				}
				break;
			case "load":
				Application.LoadLevel(int.Parse(p[1]));
				Engine.Frame();
				break;
			case "show":
				Show(GameObject.Find(p[1]));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
		}
		catch (IndexOutOfRangeException)
		{
			Console.WriteLine("missing part: " + line);
		}
	}

	// One frame with the pointer at a world point: pressed down, held, or let go.
	static void Pointer(Vector3 at, bool down, bool up)
	{
		Input.mousePosition = at;
		Input.down = down;
		Input.held = !up;
		Input.up = up;
		Engine.Frame();
		// Down and up last one frame, while held keeps its value for the frames after.
		Input.down = Input.up = false;
	}

	static void Show(GameObject o)
	{
		Transform t = o.transform;
		Console.WriteLine("{0}: position ({1:0.##}, {2:0.##}) scale ({3:0.##}, {4:0.##}) rotation {5:0.##} active {6} sprite {7} alpha {8} text {9} sound {10} clip {11}",
			o.name, t.position.x, t.position.y, t.localScale.x, t.localScale.y, t.eulerAngles.z, o.activeSelf,
			Of<tk2dSprite>(o, s => s.CurrentSprite.name), Of<tk2dSprite>(o, s => s.color.a), Of<tk2dTextMesh>(o, m => m.text),
			Of<AudioSource>(o, a => a.isPlaying ? "playing" : "silent"), Of<tk2dSpriteAnimator>(o, a => a.playing));
	}

	static string Of<T>(GameObject o, Func<T, object> part)
	{
		// GetComponents, unlike the stub's GetComponent, adds nothing. A missing component prints
		// "-", and a null value, such as a stopped animator's clip, prints empty.
		T[] c = o.GetComponents<T>();
		return c.Length == 0 ? "-" : part(c[0]) + "";
	}
}
