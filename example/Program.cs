// The start: does the engine's part. It builds the scene that the scripts in src/ expect, wired as
// they expect, then runs its frames on commands typed one a line (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game {
	/// <summary>
	/// Layer numbers, used as bit positions in masks: walls below is 1 &lt;&lt; 8 = 256, and walls
	/// | 1 &lt;&lt; PlayerLayer is 256 | 512 = 768.
	/// </summary>
	public const int WallLayer = 8, PlayerLayer = 9;

	/// <summary>
	/// The quit flag is checked before each read, so a command that quits ends the loop without
	/// waiting for another line; the end of input also ends it.
	/// </summary>
	public static void Main () {
		Build();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// The position given is a world position; a null parent makes a root object.
	/// </summary>
	static GameObject Make (string name, Vector3 position, GameObject parent = null) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent ? parent.transform : null;
		o.transform.position = position;
		return o;
	}

	/// <summary>
	/// The setter runs at once, before any frame, so every field it sets is in place before the
	/// engine first calls Start.
	/// </summary>
	static T Add<T> (GameObject o, Action<T> set = null) where T : Component, new() {
		T c = o.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>
	/// The collider is a box of size scale centred on position: scale (12, 5, 1) at (-24, 2.5, 0)
	/// fills x -30..-18, y 0..5, z -0.5..0.5.
	/// </summary>
	static GameObject Box (string name, Vector3 position, Vector3 scale, int layer) {
		GameObject o = Make(name, position);
		o.transform.localScale = scale;
		o.layer = layer;
		Add<Collider>(o);
		return o;
	}

	/// <summary>A lift whose two door children slide apart along x: left by newPos1, right by newPos2.</summary>
	static GameObject Lift<T> (string name, float x) where T : Component, new() {
		GameObject o = Make(name, new Vector3(x, 0, 0));
		// The fields are set through dynamic, so T needs public members vytahLav, vytahPrav,
		// newPos1, newPos2 and speed that take these values; a type without one fails at run time
		// in Build. For the lift at x 50 the doors start at 49.5 and 50.5.
		Add<T>(o, s => {
			dynamic doors = s;
			doors.vytahLav = Make("Left", new Vector3(x - 0.5f, 1, 0), o).transform;
			doors.vytahPrav = Make("Right", new Vector3(x + 0.5f, 1, 0), o).transform;
			doors.newPos1 = -1;
			doors.newPos2 = 1;
			doors.speed = 4;
		});
		return o;
	}

	/// <summary>A new scene: the menu, a closed room with the player, its watchers, and the lifts and levers.</summary>
	public static void Build () {
		// Float text is read and written with '.' whatever the machine's culture, so 'wait 2.5'
		// parses alike everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Clears the previous scene and clocks first, so Build can be called again.
		Engine.Reset();

		GameObject cursor = Make("Cursor", new Vector3(0.5f, 0.5f, 0));
		Add<GUITexture>(cursor);
		GameObject bg = Make("MenuBG", new Vector3(1, 0.5f, 0));
		Add<GUITexture>(bg);
		Add<MenuBG>(bg, s => { s.cursor = cursor; s.pos = 1; });
		GameObject main = Make("MainGroup", new Vector3());
		Add<MenuGroup>(main, s => { s.groupPos = s.middlePos = 600; s.speed = 5; s.angle = 0.5f; s.offset = 20; });
		GameObject sett = Make("SettingsGroup", new Vector3());
		Add<SettingsGroup>(sett, s => { s.groupPos = s.middlePos = 600; s.speed = 5; s.angle = 0.5f; s.offset = 20; });
		GameObject resume = Make("ResumeMenu", new Vector3());
		Add<ResumeMenu>(resume);
		GameObject fade = Make("Fade", new Vector3());
		Add<GUITexture>(fade);
		Add<ResizeToFit1>(fade, s => s.speed = 2);
		GameObject background = Make("Background", new Vector3());
		Add<GUITexture>(background);
		Add<ResizeToFit>(background);
		string[] buttons = { "Continue", "Settings", "Quit" };
		for (int i = 0; i < buttons.Length; i++) {
			GameObject b = Make(buttons[i], new Vector3(), main);
			Add<GUITexture>(b);
			// The lambda runs inside Add during this iteration, so it reads the current i:
			// Continue gets 100, Settings 50 and Quit 0.
			Add<MenuButton>(b, s => s.pos = 100 - 50 * i);
		}
		// These paths work only because the loop made the buttons children of MainGroup, so this
		// must follow the loop.
		Add<Settings>(GameObject.Find("MainGroup/Settings"), s => { s.main = main.transform; s.sett = sett.transform; s.bg = bg.transform; });
		Add<Quit>(GameObject.Find("MainGroup/Quit"), s => { s.bg = bg; s.main = main; s.hide = fade; });
		GameObject back = Make("Back", new Vector3(), sett);
		Add<GUITexture>(back);
		Add<MenuButton1>(back);
		Add<SettingsBack>(back, s => { s.main = main.transform; s.sett = sett.transform; s.bg = bg.transform; });

		// The room: inside x -30..30, y 0..5, z -20..20, with a wall from the west side at z 0.
		foreach (Vector3 side in new[] { Vector3.up, -Vector3.up, Vector3.forward, -Vector3.forward, new Vector3(1, 0, 0), new Vector3(-1, 0, 0) })
			Box("Wall", new Vector3(side.x * 30.5f, 2.5f + side.y * 3, side.z * 20.5f), new Vector3(side.x == 0 ? 62 : 1, side.y == 0 ? 7 : 1, side.z == 0 ? 42 : 1), WallLayer);
		// Each box of the loop above is one unit thick and lies just outside the inside: the east
		// one, centred at x 30.5 with size 1 × 7 × 42, fills x 30..31.
		Box("Wall", new Vector3(-24, 2.5f, 0), new Vector3(12, 5, 1), WallLayer);
		GameObject player = Box("Player", new Vector3(0, 1, -30), new Vector3(1, 2, 1), PlayerLayer);
		player.tag = "Player";
		Add<Rigidbody>(player);
		Add<Renderer>(player);
		int walls = 1 << WallLayer;

		// Looks straight down at the room's south-east corner.
		GameObject mount = Make("SecurityMount", new Vector3(27, 4.5f, -17));
		mount.transform.rotation = Quaternion.Euler(90, 0, 0);
		GameObject security = Make("SecurityCamera", mount.transform.position, mount);
		Transform glass = Make("Glass", security.transform.position, security).transform;
		glass.localRotation = Quaternion.Euler(0, 180, 0);
		Add<cameraCode>(security, s => {
			s.cam = Add<Camera>(security);
			s.lightComp = Add<Light>(security);
			s.glass = glass;
			s.cone = Make("Cone", security.transform.position, security).transform;
			s.player = player.transform;
			s.playerRenderer = player.GetComponent<Renderer>();
			s.mask = walls;
		});

		// Layer 0 has no bit in 256 or 768, so rays cast with these masks ignore the explorer and
		// the offroader.
		GameObject explorer = Box("Explorer", new Vector3(-25, 1, -15), new Vector3(1, 1, 1), 0);
		Add<Rigidbody>(explorer);
		GameObject lightHouse = Make("LightHouse", new Vector3(-25, 1.4f, -15), explorer);
		Add<Light>(lightHouse);
		Add<robot_explorer>(explorer, s => {
			// A copy of the position at build time, since Vector3 is a struct; later moves of the
			// explorer leave it unchanged.
			s.startPos = explorer.transform.position;
			s.middlePos = new Vector3(-10, 1, 0);
			s.endPos = new Vector3(-25, 1, 15);
			s.speed = 5;
			s.damping = 4;
			s.rotationSpeed = 3;
			s.lightHouse = lightHouse.transform;
			s.cone = Make("Cone", lightHouse.transform.position, lightHouse).transform;
			s.mask = s.mask2 = walls;
			s.mask3 = walls | 1 << PlayerLayer;
		});

		GameObject offroader = Box("Offroader", new Vector3(0, 1, -10), new Vector3(1, 1, 1), 0);
		Add<Rigidbody>(offroader);
		GameObject eye = Make("OffroaderCamera", new Vector3(0, 1.5f, -9.4f), offroader);
		Add<Camera>(eye);
		Add<robot_offroader>(offroader, s => {
			s.pos = new[] { new Vector3(10, 1, -10), new Vector3(10, 1, 5), new Vector3(0, 1, 5), new Vector3(0, 1, -10) };
			s.speed = 3;
			s.damping = 8;
			s.cameraObj = eye.transform;
			s.cone = Make("Cone", eye.transform.position, eye).transform;
			s.player = player.transform;
			s.guiThings = resume;
			s.mask = s.mask2 = walls;
		});

		// Lifts and levers stand outside the room.
		GameObject lift = Lift<vytah1>("Lift", 50);
		Add<vytahCaller>(Make("LiftButton", new Vector3(52, 1, 0)), s => s.vytah = lift.transform);
		Add<vytahClose05>(Make("LiftExit3", new Vector3(50, 1, 1)), s => { s.bg = bg; s.main = main; s.hide = fade; s.elevator = lift; });
		GameObject aiLift = Lift<vytahOpen1>("AiLift", 60);
		Add<ai>(Make("Ai", new Vector3(62, 1, 0)), s => s.elevator = aiLift.transform);
		Add<vytahClose>(Make("LiftExitEnd", new Vector3(60, 1, 1)), s => { s.bg = bg; s.main = main; s.hide = fade; s.elevator = aiLift; });
		Lift<vytahOpen>("SlowLift", 70);
		GameObject lever = Make("Lever", new Vector3(80, 1, 0));
		Add<pakaCode>(lever, s => { s.paka = lever.transform; s.help = Make("LeverHelp", new Vector3(80, 1, 0)).transform; s.vytah = Make("LeverLift", new Vector3(82, 0, 0)).transform; });
		GameObject laserLever = Make("LaserLever", new Vector3(90, 1, 0));
		Add<pakaaCode>(laserLever, s => { s.paka = laserLever.transform; s.laser = Make("Laser", new Vector3(92, 1, 0)); });
		Add<sachtaCode>(Make("Shaft", new Vector3(100, 0, 0)), s => s.openPoint = 3);
		Add<level2VytahEnter>(Make("EntryLift", new Vector3(110, 0, 0)));
		Add<moveTo>(Make("Follower", new Vector3(120, 0, 0)), s => s.point = Make("FollowPoint", new Vector3(120, 0, 0)).transform);
	}

	/// <summary>Carries out one typed command; a line that is not one, or names no object, is answered so.</summary>
	public static void Command (string line) {
		// Runs of spaces count as one; an empty line gives no words, so verb is "" and the line
		// falls to 'Not a command'.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = w.Length > 0 ? w[0] : "";
		GameObject o = w.Length > 1 ? GameObject.Find(w[1]) : null;
		// Words after the object name as numbers; one that does not parse becomes NaN, e.g. 'move
		// Player 1 x 3' gives [1, NaN, 3], which move rejects.
		float[] n = w.Skip(2).Select(x => float.TryParse(x, out float v) ? v : float.NaN).ToArray();
		switch (verb) {
			// Key names are matched case-sensitively, so 'escape' is not a key.
			case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
				Engine.Press(key);
				return;
			case "button" when w.Length > 1:
				// The text is the rest of the raw line after the verb, so inner spaces stay:
				// 'button Start Game' clicks 'Start Game'.
				Engine.Click(line.Substring(line.IndexOf(verb) + verb.Length).Trim());
				return;
			// Runs round(seconds × 60) frames: 'wait 0.02' runs one frame and 'wait 0.005' none.
			case "wait" when w.Length == 2 && float.TryParse(w[1], out float seconds):
				Engine.Run(seconds);
				return;
			case "click" when o && w.Length == 2:
				o.SendMessage("OnMouseDown");
				return;
			case "use" when o && w.Length == 2:
				o.SendMessage("MakeAction");
				return;
			case "move" when o && n.Length == 3 && !n.Any(float.IsNaN):
				o.transform.position = new Vector3(n[0], n[1], n[2]);
				return;
			// Exactly one value word, so a value with spaces cannot be set.
			case "set" when o && w.Length == 4:
				if (!Set(o, w[2], w[3]))
					Console.WriteLine($"{w[1]} has no field {w[2]} that takes {w[3]}");
				return;
			case "show" when o && w.Length == 2:
				Show(o);
				return;
		}
		// 'show Nothing' gives 'No object Nothing', but 'show Player extra' finds Player, matches
		// no case and gives 'Not a command'.
		bool namesObject = new[] { "click", "use", "move", "set", "show" }.Contains(verb) && w.Length > 1;
		Console.WriteLine(namesObject && !o ? $"No object {w[1]}" : $"Not a command: {line}");
	}

	/// <summary>Sets a public field of a script, as the editor's inspector would.</summary>
	static bool Set (GameObject o, string field, string value) {
		// The first script with a public field of that name decides: a failed conversion there
		// returns false without trying later scripts. Names are case-sensitive; a field of type
		// Transform or an enum throws InvalidCastException, and 'yes' for a bool throws
		// FormatException, both giving false.
		foreach (MonoBehaviour s in o.GetComponents<MonoBehaviour>()) {
			System.Reflection.FieldInfo f = s.GetType().GetField(field);
			if (f == null)
				continue;
			try {
				f.SetValue(s, Convert.ChangeType(value, f.FieldType));
				return true;
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException) {
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Prints world transform values, then for each script only the public fields its own class
	/// declares, so inherited ones such as enabled and name are left out.
	/// </summary>
	static void Show (GameObject o) {
		Transform t = o.transform;
		Console.WriteLine($"{o.name}: position {t.position}, rotation {t.rotation}, scale {t.localScale}, active {o.active}");
		foreach (MonoBehaviour s in o.GetComponents<MonoBehaviour>())
			Console.WriteLine($"  {s.GetType().Name}: " + string.Join(", ", s.GetType().GetFields().Where(f => f.DeclaringType == s.GetType()).Select(f => f.Name + " " + Text(f.GetValue(s)))));
		foreach (GUITexture g in o.GetComponents<GUITexture>())
			Console.WriteLine($"  GUITexture: pixelInset {g.pixelInset}, enabled {g.enabled}");
		Console.WriteLine($"  timeScale {Time.timeScale}, cursor locked {Screen.lockCursor}, cursor visible {Screen.showCursor}, level {Engine.level ?? "none"}");
	}

	/// <summary>
	/// Arm order matters: null first, GameObject before Component, and string excluded from
	/// IEnumerable so it prints whole; array items use their own ToString, not Text.
	/// </summary>
	static string Text (object value) => value switch {
		null => "none",
		GameObject g => g.name,
		Component c => c.gameObject.name,
		LayerMask m => m.value.ToString(),
		IEnumerable e and not string => "[" + string.Join(", ", e.Cast<object>()) + "]",
		_ => value.ToString()
	};
}
