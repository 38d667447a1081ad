// Stand-in for Unity's Android bridge and the device behind it: the Intent constants that src/ reads,
// intents that keep what is set on them, and an activity that prints the intent it starts.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject {
		static Dictionary<string, object> statics = new Dictionary<string, object> {
			{ "android.content.Intent.ACTION_SEND", "android.intent.action.SEND" },
			{ "android.content.Intent.EXTRA_TEXT", "android.intent.extra.TEXT" },
			{ "android.content.Intent.EXTRA_SUBJECT", "android.intent.extra.SUBJECT" },
			{ "com.unity3d.player.UnityPlayer.currentActivity", new AndroidJavaObject("android.app.Activity") },
		};
		string className;
		string action, type;
		List<string> extras = new List<string>();

		public AndroidJavaObject(string className) {
			this.className = className;
		}

		public T GetStatic<T>(string field) {
			return (T)statics[className + "." + field];
		}

		// The intent's setters return the intent itself.
		public T Call<T>(string method, params object[] args) {
			Call(method, args);
			return (T)(object)this;
		}

		public void Call(string method, params object[] args) {
			switch (method) {
			case "setAction": action = (string)args[0]; break;
			case "setType": type = (string)args[0]; break;
			case "putExtra": extras.Add(args[0] + "=" + args[1]); break;
			case "startActivity": ((AndroidJavaObject)args[0]).Started(); break;
			default: throw new NotSupportedException(className + "." + method);
			}
		}

		void Started() {
			Console.WriteLine("started activity: action " + action + ", type " + type + ", extras " + string.Join(", ", extras));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}
