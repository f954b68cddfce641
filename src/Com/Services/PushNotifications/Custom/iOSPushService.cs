using System;
using UnityEngine;

namespace Com.Services.PushNotifications.Custom
{
	/// <summary>
	/// Ios push service.
	/// </summary>
	public class iOSPushService : IPushService
	{
		/// <summary>
		/// Creates the push notification.
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="body">Body.</param>
		/// <param name="fireTime">Fire time.</param>
		public void CreateLocalPush (string title, string body, DateTime fireTime)
		{
		}

		/// <summary>
		/// Cancels all local notifications.
		/// </summary>
		public void CancelAllLocalNotifications ()
		{
		}
	}
}
