// Console host: does the engine's part for the scripts in src/. It builds the scene, calls Start,
// then runs one frame after each command read from standard input.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;

public static class Host {
	public static void Main(string[] args) {
		Run(args, Console.In);
	}

	public static void Run(string[] args, TextReader input) {
		Application.isEditor = args.Contains("--editor");
		Application.quitCalled = false;
		Advertisement.ready = false;
		SceneManager.buildSettings = new[] { "scene 0", "scene 1", "scene 2", "scene 3" };
		BuildScene();
		SceneManager.LoadScene(0);
		Each("Start");
		string line;
		// The quit flag is checked before each read, so once a command or script calls Quit, the
		// remaining input is never read; for example, a startGame after exitGame prints nothing.
		while (!Application.quitCalled && (line = input.ReadLine()) != null) {
			// A failing command prints its message and the frame still runs; reflection wraps a
			// script's exception in TargetInvocationException, so the inner message is the one
			// shown.
			try {
				Command(line.Split(' '));
			} catch (Exception e) {
				Console.WriteLine((e.InnerException ?? e).Message);
			}
			// The frame order is: the command, then Update on every script, then resumed
			// coroutines; clearing the key afterwards makes a key command count as released for
			// exactly one frame.
			Each("Update");
			MonoBehaviour.EndOfFrame();
			Input.keyUp = KeyCode.None;
		}
	}

	static void BuildScene() {
		// Each GameObject constructor adds itself to this list, so clearing it first drops every
		// object of an earlier run.
		GameObject.scene.Clear();
		new GameObject("AircraftCamera", typeof(Camera));
		new GameObject("MobileAircraftControls");
		new GameObject("Cameras");
		new GameObject("UI");
		new GameObject("ThirdPersonController", typeof(Collider));
		foreach (string button in new[] { "Fly", "WalkAir", "Drive", "WalkCar" }) {
			new GameObject(button, typeof(Button), typeof(CanvasGroup));
		}
		new GameObject("RCCMainCamera", typeof(Camera), typeof(RCCCamManager));
		new GameObject("RCCCanvas", typeof(Canvas));
		new GameObject("Car", typeof(AudioSource), typeof(RCCCarControllerV2), typeof(Collider), typeof(TuftCollider));
		new GameObject("Aircraft", typeof(AeroplaneController), typeof(Collider), typeof(TuftAircraftCollider));
		// Each listed script sits on its own object named after its type, which is the name that
		// send commands use, as in "send But pilot".
		foreach (Type script in new[] { typeof(But), typeof(LevelReset), typeof(Share), typeof(StartAppBackPlugin), typeof(startaer), typeof(LoadingEffect) }) {
			new GameObject(script.Name, script);
		}
	}

	/// <summary>
	/// The words come from splitting the line on single spaces; a missing word throws
	/// IndexOutOfRangeException, which Run catches and prints.
	/// </summary>
	static void Command(string[] w) {
		switch (w[0]) {
		case "send": Send(Obj(w[1]), w[2]); break;
		case "click": Obj(w[1]).GetComponent<Button>().OnPointerClick(); break;
		// The second object's collider is passed as the trigger argument; if that object has no
		// Collider, null is passed.
		case "enter": Send(Obj(w[1]), "OnTriggerEnter", Obj(w[2]).GetComponent<Collider>()); break;
		case "exit": Send(Obj(w[1]), "OnTriggerExit", Obj(w[2]).GetComponent<Collider>()); break;
		case "key": Input.keyUp = Enum.Parse<KeyCode>(w[1]); break;
		case "move": Obj(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])); break;
		// Any other word after ads fails the guard and falls to the default case as an unknown
		// command.
		case "ads" when w[1] == "ready" || w[1] == "none": Advertisement.ready = w[1] == "ready"; break;
		case "show": Show(Obj(w[1])); break;
		default: Console.WriteLine("unknown command: " + string.Join(" ", w)); break;
		}
	}

	// Finds an object by name, active or not.
	public static GameObject Obj(string name) {
		return GameObject.scene.Find(g => g.name == name) ?? throw new ArgumentException("no object " + name);
	}

	// The engine's SendMessage: calls the method on each script of the object.
	static void Send(GameObject go, string method, params object[] args) {
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) Call(script, method, args);
	}

	// Calls the script's method, private or not, where it has one.
	static void Call(MonoBehaviour script, string method, params object[] args) {
		// A script without the method is skipped silently; GetMethod matches by name only, so an
		// argument count that does not fit throws when invoked.
		script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
	}

	// Calls the method on each enabled script of each active object, as the engine does each frame.
	static void Each(string method) {
		foreach (GameObject go in GameObject.scene) {
			// Start runs only once, at the beginning, through this loop, so an object that is
			// inactive then never gets Start, even if it is activated later.
			if (!go.activeSelf) continue;
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				if (script.enabled) Call(script, method);
			}
		}
	}

	static void Show(GameObject go) {
		Console.WriteLine(go.name + " active=" + go.activeSelf + " position=" + go.transform.position);
		foreach (Component c in go.GetComponents<Component>()) {
			string line = "  " + c.GetType().Name + (c is Behaviour b ? " enabled=" + b.enabled : "");
			// Only public instance fields declared on the component's own type are listed, so
			// inherited fields and properties are left out; enabled is printed on its own just
			// above.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
				line += " " + f.Name + "=" + f.GetValue(c);
			}
			Console.WriteLine(line);
		}
	}
}
