// Stand-in for the ad service's banner. It shows no ad: it prints that a banner was asked for.
using System;
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public void showBanner()
	{
		Console.WriteLine("ad: banner asked for");
	}
}
