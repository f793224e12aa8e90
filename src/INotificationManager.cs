/*
 * Contract to initialize notifications, schedule one from a title and message, and announce
 * received ones through an event.
 */
using System;

namespace Solar
{
    public interface INotificationManager
    {
        event EventHandler NotificationReceived;
        void Initialize();
        void ScheduleNotification(string title, string message);
    }
}
