// Stand-in for the Android share sheet (AndroidSocialGate): keeps and prints what was shared.
using UnityEngine;

public static class AndroidSocialGate
{
	public static string lastShared;

	public static void StartShareIntent (string caption, string message, string subject)
	{
		lastShared = message;
		Debug.Log (caption + "\n" + message);
	}
}
