// Stand-in for the Android Native plug-in's AndroidNotificationManager (the plug-in can't be had here): records the
// scheduled local notices, shows nothing.
using System.Collections.Generic;
using SA.Common.Pattern;

public class AndroidNotificationManager : Singleton<AndroidNotificationManager>
{
	public class Notice
	{
		public int Id;
		public string Title;
		public string Message;
		public int Seconds;
	}

	public readonly List<Notice> Scheduled = new List<Notice>();

	int lastId;

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		Scheduled.Add(new Notice { Id = ++lastId, Title = title, Message = message, Seconds = seconds });
		return lastId;
	}

	public void CancelAllLocalNotifications()
	{
		Scheduled.Clear();
	}
}
