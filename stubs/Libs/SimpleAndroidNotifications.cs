// Stand-in for the Assets.SimpleAndroidNotifications plugin (device notifications): keeps the scheduled notifications in a list a run can read; not the real plugin.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications {
	public enum NotificationIcon {
		Message
	}

	public class NotificationParams {
		public int Id;
		public TimeSpan Delay;
		public string Title;
		public string Message;
		public Color SmallIconColor;
		public NotificationIcon SmallIcon;
	}

	public static class NotificationManager {
		// The notifications scheduled and not cancelled, oldest first.
		public static readonly List<NotificationParams> Scheduled = new List<NotificationParams>();
		static int lastId;

		public static int SendWithAppIcon (TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Message) {
			NotificationParams notification = new NotificationParams {
				Id = ++lastId,
				Delay = delay,
				Title = title,
				Message = message,
				SmallIconColor = smallIconColor,
				SmallIcon = smallIcon
			};
			Scheduled.Add(notification);
			return notification.Id;
		}

		public static void CancelAll () {
			Scheduled.Clear();
		}
	}
}
