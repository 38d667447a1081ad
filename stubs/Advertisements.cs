// Stand-in for the Unity Ads service: whether an advert is ready is set by the host (none at start).
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool ready;

		public static bool IsReady() {
			return ready;
		}

		public static void Show() {
			Console.WriteLine("advert shown");
		}

		// The stand-in's advert plays to its end within the call.
		public static void Show(ShowOptions options) {
			Show();
			options.resultCallback(ShowResult.Finished);
		}
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public enum ShowResult { Finished }
}
