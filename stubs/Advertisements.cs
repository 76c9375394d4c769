// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad service here. No placement has
// an ad ready until MakeAdReady, the stand-in's own call, makes one ready; showing it prints it,
// and a video shown ends with ShowResult.Finished.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
		public bool pause;
	}

	public static class Advertisement
	{
		const string DefaultPlacement = "video";
		static readonly HashSet<string> ready = new HashSet<string>();

		public static void Initialize(string gameId) { Debug.Log("Unity Ads initialised with " + gameId); }

		/// <summary>Stand-in only: an ad becomes ready at the placement.</summary>
		public static void MakeAdReady(string placementId) { ready.Add(placementId ?? DefaultPlacement); }

		public static bool IsReady(string placementId) { return ready.Contains(placementId); }
		public static bool isReady() { return ready.Contains(DefaultPlacement); }
		public static bool isReady(string placementId) { return ready.Contains(placementId); }
		public static void Show() { Show(DefaultPlacement, null); }

		public static void Show(string placementId, ShowOptions options)
		{
			if (!ready.Remove(placementId))
			{
				if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Failed);
				return;
			}
			Console.WriteLine("AD SHOWN: Unity Ads " + placementId);
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
