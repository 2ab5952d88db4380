// Stand-in for the ad wrapper (not rebuilt: no ad service is here): it only logs that an ad was
// asked for.
using UnityEngine;

public static class AdmobAdds
{
	public static void Load_Banner() { Debug.Log("AdmobAdds: banner requested"); }
	public static void Load_Interstitial() { Debug.Log("AdmobAdds: interstitial requested"); }
}
