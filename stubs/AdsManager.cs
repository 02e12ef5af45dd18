// A stand-in for the game's ad manager, an ad service that is not rebuilt: it prints which ad would show.
using UnityEngine;

public class AdsManager
{
	public static AdsManager Instance = new AdsManager ();

	public void showBanner ()
	{
		Debug.Log ("ad: banner");
	}

	public void ShowInterstitail ()
	{
		Debug.Log ("ad: interstitial");
	}

	public void pause_by_renrevel ()
	{
		Debug.Log ("ad: pause interstitial");
	}

	public void quit_by_renrevel ()
	{
		Debug.Log ("ad: quit interstitial");
	}
}
