// Stand-in for the ad service's interstitial. It shows no ad: it prints that an interstitial was
// asked for.
using System;
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public void showInterstitial()
	{
		Console.WriteLine("ad: interstitial asked for");
	}
}
