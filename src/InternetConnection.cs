using System;
using UnityEngine;

/// <summary>
/// Answers at once from Application.internetReachability.
/// </summary>
public static class InternetConnection
{
	/// <summary>
	/// What to tell the user when there is no connection: nothing, or that the requested
	/// transition (e.g. to the store page) needs the internet.
	/// </summary>
	public enum LostInternetMessage
	{
		none,
		transition
	}

	public static void CheckConnection(Action onSuccess, Action onFail, LostInternetMessage message)
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			if (onSuccess != null)
			{
				onSuccess();
			}
			return;
		}

		if (message == LostInternetMessage.transition)
		{
			new MobileSystemDialog("No internet connection", "Please connect to the internet and try again.").Show();
		}

		if (onFail != null)
		{
			onFail();
		}
	}
}
