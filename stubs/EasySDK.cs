// Stand-in for EasySDK (the share and feedback service): it shares nothing and sends nothing; it
// reports in Engine.Log what it was asked to share, or that feedback was asked for.
using UnityEngine;

public static class EasySDK
{
	public static void CallShare(string title, string text)
	{
		Engine.Log.Add("EasySDK share: " + title + " | " + text);
	}

	public static void CallFeedBack()
	{
		Engine.Log.Add("EasySDK feedback requested");
	}
}
