using System;

namespace Com.Services.PushNotifications
{
	public interface IPushService
	{
		void CreateLocalPush(string title, string body, DateTime fireTime);

		void CancelAllLocalNotifications();
	}
}
