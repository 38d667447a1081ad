// Stand-in for the Unity engine: only the members that src/ and the host call.
// What a player would see is printed, a line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;

		public override string ToString() {
			return name;
		}
	}

	public class GameObject : Object {
		// Every object of the loaded scene, active or not.
		public static List<GameObject> scene = new List<GameObject>();
		public bool activeSelf = true;
		public Transform transform = new Transform();
		List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] types) {
			this.name = name;
			transform.gameObject = this;
			foreach (Type type in types) {
				Component component = (Component)Activator.CreateInstance(type);
				component.gameObject = this;
				components.Add(component);
			}
			scene.Add(this);
		}

		public static GameObject Find(string name) {
			return scene.Find(g => g.name == name && g.activeSelf);
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Routines waiting for the end of the frame: each yield waits for it.
		static List<IEnumerator> routines = new List<IEnumerator>();

		/// <summary>
		/// Unity resumes a routine by what it yields (null waits one frame, not its end); here
		/// every yield, of any value, waits for EndOfFrame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Step(routine);
		}

		static void Step(IEnumerator routine) {
			if (routine.MoveNext()) routines.Add(routine);
		}

		public static void EndOfFrame() {
			IEnumerator[] waiting = routines.ToArray();
			routines.Clear();
			foreach (IEnumerator routine in waiting) Step(routine);
		}
	}

	public class WaitForEndOfFrame {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public class Camera : Behaviour {
	}

	public class Canvas : Behaviour {
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1;
		public bool interactable = true;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Collider : Component {
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		// The key released in this frame, set by the host.
		public static KeyCode keyUp;

		public static bool GetKeyUp(KeyCode key) {
			return key == keyUp;
		}
	}

	public static class Application {
		public static bool isEditor;
		public static bool quitCalled;

		public static string loadedLevelName {
			get { return SceneManager.buildSettings[SceneManager.loadedLevel]; }
		}

		public static void LoadLevel(int index) {
			SceneManager.LoadScene(index);
		}

		public static void LoadLevel(string name) {
			SceneManager.LoadScene(name);
		}

		/// <summary>
		/// Unity's LoadLevelAsync finishes later and returns an operation; here the load is done
		/// within the call.
		/// </summary>
		public static void LoadLevelAsync(string name) {
			SceneManager.LoadScene(name);
		}

		/// <summary>
		/// Unity ignores Quit in the editor; here it always sets the flag that stops the host.
		/// </summary>
		public static void Quit() {
			quitCalled = true;
			Console.WriteLine("quit");
		}

		public static void OpenURL(string url) {
			Console.WriteLine("opened URL " + url);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Scene names by build index, set by the host.
		public static string[] buildSettings = new string[0];
		public static int loadedLevel = -1;

		/// <summary>
		/// Unity completes LoadScene in the next frame and replaces the scene's objects; here only
		/// the index changes and every object stays.
		/// </summary>
		public static void LoadScene(int index) {
			Console.WriteLine("loaded level " + index + " \"" + buildSettings[index] + "\"");
			loadedLevel = index;
		}

		public static void LoadScene(string name) {
			LoadScene(Array.IndexOf(buildSettings, name));
		}
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) {
			calls.Add(call);
		}

		public void Invoke() {
			foreach (UnityAction call in calls) call();
		}
	}
}

namespace UnityEngine.EventSystems {
	public interface IPointerClickHandler {
		void OnPointerClick();
	}
}

namespace UnityEngine.UI {
	public class Button : Behaviour, IPointerClickHandler {
		public UnityEvent onClick { get; } = new UnityEvent();

		/// <summary>
		/// Unity's Button ignores clicks while it is inactive or not interactable (including
		/// through a CanvasGroup); this stub always invokes its listeners.
		/// </summary>
		public void OnPointerClick() {
			onClick.Invoke();
		}
	}
}
