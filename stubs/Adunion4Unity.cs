// Stand-in for the Adunion4Unity ad SDK, written for this project: each call prints one line
// naming the call and its argument, and shows nothing.
using UnityEngine;

public class Adunion4Unity {
	public static readonly Adunion4Unity Instance = new Adunion4Unity();

	public void showInterstitialAd(string place) { Debug.Log("ad: showInterstitialAd " + place); }
	public void showBannerAd(int position) { Debug.Log("ad: showBannerAd " + position); }
	public void closeBannerAd() { Debug.Log("ad: closeBannerAd"); }
	public void destroy() { Debug.Log("ad: destroy"); }
	public void linkTo(string place) { Debug.Log("ad: linkTo " + place); }
}
