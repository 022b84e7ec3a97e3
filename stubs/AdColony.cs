// Stand-in for the AdColony SDK's rewarded video (V4VC). Plain: a requested zone has a video ready;
// showing it "plays" the video through to the end at once and reports that it was watched.
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public delegate void V4VCResultDelegate (bool success, string zoneId, int amount);

	// Hears the end of each video shown: watched to the end or not.
	public static V4VCResultDelegate OnV4VCResult;

	static List<string> readyZones = new List<string> ();

	public static void RequestV4VC (string zoneId)
	{
		if (!readyZones.Contains (zoneId)) readyZones.Add (zoneId);
	}

	public static bool IsV4VCAvailable (string zoneId)
	{
		return readyZones.Contains (zoneId);
	}

	public static bool ShowV4VC (string zoneId)
	{
		if (!readyZones.Remove (zoneId)) return false;
		Debug.Log ("AdColony: video in zone " + zoneId + " watched to the end");
		if (OnV4VCResult != null) OnV4VCResult (true, zoneId, 1);
		return true;
	}
}
