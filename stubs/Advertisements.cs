// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): each call prints what it did.
using System;

namespace UnityEngine.Advertisements {
	public class ShowOptions {
	}

	public static class Advertisement {
		public static void Initialize(string gameId) => Console.WriteLine("Unity ads initialised: " + gameId);
		public static void Show() => Console.WriteLine("Unity ad shown");
		public static void Show(string placementId, ShowOptions options) => Console.WriteLine("Unity ad shown: " + placementId);
	}
}
