// Stand-in for the ad plug-in (DMAD): shows no ad, and says that one was asked for.
using UnityEngine;

public class DMAD
{
	public static readonly DMAD Instance = new DMAD();

	public void ShowInterstitial(string place)
	{
		Debug.Log("interstitial asked for: " + place);
	}
}
