// Plain stand-in for the ad services: it shows no ads; each call logs what was asked and keeps it in asked.
using System.Collections.Generic;
using UnityEngine;

public static class AdNetwork
{
	public static List<string> asked = new List<string> ();

	public static void loadAdNetwork () { Ask ("loadAdNetwork"); }
	public static void showChartboost () { Ask ("showChartboost"); }
	public static void showAdMob () { Ask ("showAdMob"); }
	public static void stopAdMob () { Ask ("stopAdMob"); }

	internal static void Ask (string what)
	{
		asked.Add (what);
		Debug.Log ("Ad stand-in: " + what);
	}
}

public static class HZInterstitialAd
{
	public static void show (string tag) { AdNetwork.Ask ("HZInterstitialAd.show " + tag); }
}
