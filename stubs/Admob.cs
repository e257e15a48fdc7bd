// Stand-in for the AdMob interstitial plug-in, an ad service that is not rebuilt: a request only
// writes one line saying that an interstitial was requested.
using UnityEngine;

public static class AdmobLauncherInterstitial
{
	public static void RequestIntesticial() => Engine.Write("ad interstitial requested");
}
