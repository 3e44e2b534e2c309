// Starts the game as Unity would, at its first scene, and takes typed input one command a line:
// click, press, drag, release, key, axis, tilt, enter, stay, exit, hit, leave, wait, show, quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game {
	/// <summary>
	/// Length in seconds of one simulated step; "key" and each step of "wait" pass it to
	/// Engine.Step, and "wait" turns its seconds into a count of these steps.
	/// </summary>
	public const float FrameTime = 0.02f;

	public static void Boot() {
		Engine.Reset();
		// Register puts "splash" and the other scene builders into Engine.Scenes ahead of the Load
		// that names it.
		Scenes.Register();
		Engine.Load("splash");
	}

	public static void Main() {
		Boot();
		// The loop ends at end of input, on a line that trims to "quit", or once Application.Quit
		// has set quitRequested during a command; "quit" itself never reaches Run.
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
	}

	public static void Run(string line) {
		// Splits on spaces only and drops empty pieces, so extra spaces do no harm but tabs stay
		// inside words; a blank line does nothing.
		var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// A command that reads a word past the end throws IndexOutOfRangeException, and a bad
		// number throws FormatException; each is reported here and not rethrown.
		try {
			if (words.Length > 0 && !Command(words)) Console.WriteLine("unknown command: " + line);
		} catch (IndexOutOfRangeException) {
			Console.WriteLine("missing arguments: " + line);
		} catch (FormatException) {
			Console.WriteLine("not a number: " + line);
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same under any locale; text that is not a number
	/// throws FormatException for Run to report.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Prints a notice and returns null when no active object has that name or "parent/child" path;
	/// callers then do nothing but still count the command as known.
	/// </summary>
	static GameObject Find(string name) {
		var go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		return go;
	}

	/// <summary>
	/// Returns false only for an unknown verb or an unknown key name, which Run reports as an
	/// unknown command.
	/// </summary>
	static bool Command(string[] words) {
		GameObject a, b;
		switch (words[0]) {
		case "wait":
			// For example, "wait 1" gives Round(1 / 0.02) = 50 steps, while "wait 0.01" rounds 0.5
			// to even and runs none; a quit request stops the steps early.
			for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 0 && !Application.quitRequested; i--) Engine.Step(FrameTime);
			return true;
		case "key":
			KeyCode key;
			if (!Enum.TryParse(words[1], out key)) return false;
			// The key joins Input.keys and then one step runs, so scripts that poll the key during
			// that step see it.
			Input.keys.Add(key);
			Engine.Step(FrameTime);
			return true;
		case "axis":
			// "axis" and "tilt" only set input and run no step; a later "wait" lets scripts read
			// the new values.
			Input.axes[words[1]] = Number(words[2]);
			return true;
		case "tilt":
			Input.acceleration = new Vector3(Number(words[1]), 0, 0);
			return true;
		case "show":
			Show();
			return true;
		case "click":
		case "release":
			// "click" sends OnClick, and "release" sends OnPress with false, the press-up form of
			// the message that "press" sends with true.
			if ((a = Find(words[1])) != null) a.SendMessage(words[0] == "click" ? "OnClick" : "OnPress", false);
			return true;
		case "press":
		case "drag":
			if ((a = Find(words[1])) == null) return true;
			var touch = new Vector2(Number(words[2]), Number(words[3]));
			// The delta is measured from the last touch point, which both "press" and "drag"
			// update; for example, "press x 100 0" then "drag x 130 0" sends OnDrag (30, 0).
			var delta = new Vector2(touch.x - UICamera.lastTouchPosition.x, touch.y - UICamera.lastTouchPosition.y);
			UICamera.lastTouchPosition = touch;
			if (words[0] == "press") a.SendMessage("OnPress", true); else a.SendMessage("OnDrag", delta);
			return true;
		case "enter":
		case "stay":
		case "exit":
			if ((a = Find(words[1])) == null || (b = Find(words[2])) == null) return true;
			// Capitalises the verb to form OnTriggerEnter, OnTriggerStay or OnTriggerExit; each
			// side receives the other's Collider, which is null when it has none.
			var message = "OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1);
			a.SendMessage(message, b.GetComponent<Collider>());
			b.SendMessage(message, a.GetComponent<Collider>());
			return true;
		case "hit":
		case "leave":
			if ((a = Find(words[1])) == null || (b = Find(words[2])) == null) return true;
			// Each side receives a Collision that names the other object and holds one contact
			// point.
			var collision = words[0] == "hit" ? "OnCollisionEnter" : "OnCollisionExit";
			a.SendMessage(collision, Contact(b, a));
			b.SendMessage(collision, Contact(a, b));
			return true;
		}
		return false;
	}

	// The collision that receiver feels from other: contact halfway between them.
	static Collision Contact(GameObject other, GameObject receiver) {
		// Uses world positions, so offsets that come from parents count.
		Vector3 from = other.transform.position, to = receiver.transform.position;
		var point = new ContactPoint { point = (from + to) * 0.5f };
		return new Collision { gameObject = other, contacts = new[] { point } };
	}

	static string Path(GameObject go) {
		// For example, label "on" under "soundBtn" under "optionPanel" under "UI Root" gives "UI
		// Root/optionPanel/soundBtn/on", the same form GameObject.Find accepts.
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}

	static void Show() {
		Console.WriteLine("scene " + Application.loadedLevelName + ", volume " + AudioListener.volume + ", time scale " + Time.timeScale);
		// Lists only objects active in their hierarchy, sorted by path so the output order is
		// stable.
		foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy).OrderBy(Path)) {
			var label = go.GetComponent<UILabel>();
			var slider = go.GetComponent<UISlider>();
			var texture = go.GetComponent<UITexture>();
			var animation = go.GetComponent<Animation>();
			var audio = go.GetComponent<AudioSource>();
			// Each extra field appears only when its component exists: the label's text only while
			// the label is enabled, the slider value in invariant culture, the texture size, the
			// playing clip, and whether the sound source is enabled.
			Console.WriteLine(Path(go) + " " + go.transform.position
				+ (label != null && label.enabled ? " \"" + label.text + "\"" : "")
				+ (slider != null ? " value " + slider.value.ToString(CultureInfo.InvariantCulture) : "")
				+ (texture != null && texture.mainTexture != null ? " texture " + texture.mainTexture.width + "x" + texture.mainTexture.height : "")
				+ (animation != null && animation.playing != null ? " playing " + animation.playing : "")
				+ (audio != null ? " sound " + (audio.enabled ? "on" : "off") : ""));
		}
	}
}
