/*
 * Notification API with empty virtual calls and a bootstrap. The first instance to start creates a
 * persistent "AndroidNotificationManager" object as Instance and destroys its own object, and
 * later copies just destroy themselves.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;


public class NotificationManager : MonoBehaviour
{
	public static NotificationManager Instance;

	void Start()
	{
		if (Instance == null)
		{
			Instance = new GameObject("AndroidNotificationManager").AddComponent<AndroidNotificationManager>();
			DontDestroyOnLoad (Instance);
			Destroy(this.gameObject);
		}
		else
		{
			Destroy (this.gameObject);
		}
	}


  /// <summary>
  /// Schedules the notification.
  /// </summary>
  /// <param name="p_time">P_time in minutes (min)</param>
  /// <param name="p_title">Title</param>
  /// <param name="p_message">Message</param>
	public virtual void ScheduleNotification(float p_time, string p_title, string p_message)
	{
	}
	public virtual void CancelAllNotifications()
	{
	}
}
