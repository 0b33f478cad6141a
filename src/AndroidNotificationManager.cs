using UnityEngine;
public class AndroidNotificationManager : NotificationManager
{

	public void Start()
	{
	}

	public override void ScheduleNotification(float p_time, string p_str1, string p_str2)
	{
		// The delay is given in minutes and the notification uses the app icon.
		Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
			System.TimeSpan.FromMinutes(p_time),
			p_str1,
			p_str2,
			new Color(0, 0.6f, 1),
			Assets.SimpleAndroidNotifications.NotificationIcon.Message);
	}

	public override void CancelAllNotifications()
	{
		Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
	}
}
