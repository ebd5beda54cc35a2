// Stand-in for the AdMob helper: the ad service is not rebuilt; it shows no ad and logs each call.
using UnityEngine;
public class AdmobHelper
{
	public static AdmobHelper instance = new AdmobHelper();
	public void RequestAD() => Debug.Log("AdmobHelper: ad requested");
	public void ShowAD() => Debug.Log("AdmobHelper: ad shown (stand-in, no ad)");
}
