// Stand-in for the ad wrapper (banner and interstitial ads), not the real one: it prints what it would show or hide.
using UnityEngine;

public static class ReklamScript
{
	public static void BannerGoster() { Debug.Log("Ad: banner shown"); }
	public static void BannerGizle() { Debug.Log("Ad: banner hidden"); }
	public static void InsterstitialGoster() { Debug.Log("Ad: interstitial shown"); }
}
