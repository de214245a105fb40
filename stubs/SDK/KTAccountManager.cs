// Stand-in for the KTPlay SDK's account manager, which is not rebuilt: it takes the game's user and
// answers its callback.
using System;
using UnityEngine;

public static class KTAccountManager
{
	public static void loginWithGameUser(string gameUserId, MonoBehaviour receiver, Action<string> callback)
	{
		callback("{\"user\":\"" + gameUserId + "\"}");
	}
}

public static class KTAccountManagerAndroid
{
	public static void onAccountManager(string result)
	{
		Debug.Log("[KTPlay] loginWithGameUser " + result);
	}
}
