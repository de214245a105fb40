// Stand-in for the 360 SDK's bridge (sign-in, billing, sharing and statistics), which is not rebuilt.
// As the SDK does, it answers by a message to the object named in the call. Sign-in gives an id made
// from the device; billing answers unpaid unless a test's own call has set it to answer paid.
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

public static class StatAgent
{
	/// <summary>Set only by a test's own call; the game never sets it.</summary>
	internal static bool answerPaid = false;

	public static void EntryScene(string scene) { Debug.Log("[StatAgent] EntryScene " + scene); }

	public static void QuitScene(string scene) { Debug.Log("[StatAgent] QuitScene " + scene); }

	public static void onEvent(string eventId, string label, int value)
	{
		Debug.Log("[StatAgent] onEvent " + eventId + " " + label + " " + value);
	}

	public static void Login_360(string objName)
	{
		Answer(objName, "onLoginSuccess", "u" + SystemInfo.deviceUniqueIdentifier.Substring(0, 12));
	}

	public static void Pay_360(int amount, string objName) { Pay(objName); }

	public static void Pay_360(int amount, int goodsId, int count, string objName) { Pay(objName); }

	public static void OpenShare(string title, string content, string url, string picPath, string objName)
	{
		Answer(objName, "onShareSuccess", picPath);
	}

	static void Pay(string objName)
	{
		if (answerPaid) Answer(objName, "onBuySuccess", "order-" + System.Guid.NewGuid().ToString("N"));
		else Answer(objName, "onBuyFailure", "unpaid");
	}

	static void Answer(string objName, string method, string message)
	{
		GameObject.Find(objName).SendMessage(method, message, SendMessageOptions.DontRequireReceiver);
	}
}
