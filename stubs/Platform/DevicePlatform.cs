// Stand-in for the phone's platform layer (video and full-screen ads, banner, leaderboard, store, share,
// rating, quit); there is no device here. It tells the host of each request, answers as an unpaid store
// and a watched video ad do, and ends the game on a quit request.
using System;
using UnityEngine;

public static class DevicePlatform
{
	/// <summary>
	/// Told of every request as it arrives, with its type and id.
	/// </summary>
	public static Action<string, string> sRequestArrived;

	/// <summary>
	/// Set by a test: the player closes the video ads instead of watching them.
	/// </summary>
	public static bool sVideoAdClosed;

	/// <summary>
	/// Only a test's own call sets this; otherwise every purchase is answered unpaid.
	/// </summary>
	public static bool sPurchasePaid;

	/// <summary>
	/// Answers "true" or "false".
	/// </summary>
	public static string Request(string reqType, string requestedId)
	{
		if(sRequestArrived != null)
			sRequestArrived(reqType, requestedId);
		switch(reqType)
		{
		case "Show_Video_Ads":
			return sVideoAdClosed ? "false" : "true";
		case "InAppNonConsumable":
			return sPurchasePaid ? "true" : "false";
		case "ApplicationQuit":
			Application.Quit();
			break;
		}
		return "true";
	}
}
