/*
 * Android side of the notification calls: it schedules a message with the app icon and a blue
 * accent, and it cancels all pending messages.
 */
using UnityEngine;
public class AndroidNotificationManager : NotificationManager
{

	/// <summary>
	/// This empty Start hides NotificationManager's Start, so the instance that the base class
	/// creates skips the singleton check and does not destroy itself.
	/// </summary>
	public void Start()
	{
	}

	public override void ScheduleNotification(float p_time, string p_title, string p_message)
	{
		// p_time counts minutes, so 1.5 schedules the message 90 seconds ahead.
		Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
			System.TimeSpan.FromMinutes(p_time),
			p_title,
			p_message,
			new Color(0, 0.6f, 1),
			Assets.SimpleAndroidNotifications.NotificationIcon.Message);
	}

	public override void CancelAllNotifications()
	{
		Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
	}
}
