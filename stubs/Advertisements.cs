// A stand-in for the Unity Ads service (UnityEngine.Advertisements), not the service: no ad network
// here, so a rewarded video "plays" as a printed line and is watched to the end.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// Ready by default; a test sets it false for the no-video branch.
		public static bool ready = true;

		public static bool IsReady ()
		{
			return ready;
		}

		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("ad: rewarded video");
			options.resultCallback (ShowResult.Finished);
		}
	}
}
