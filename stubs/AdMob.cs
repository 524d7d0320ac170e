// Stand-in for the ad services (AdMob interstitials and the ad network loader): each call prints one
// line, and no ad is shown.
using UnityEngine;

public class AdMob {

	public static void showInterstitial ()
	{
		Debug.Log("ad: AdMob.showInterstitial");
	}
}

public class AdNetwork {

	public static void loadAdNetwork ()
	{
		Debug.Log("ad: AdNetwork.loadAdNetwork");
	}
}
