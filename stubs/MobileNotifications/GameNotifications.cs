// Stand-in for the mobile notifications package's sample platform layer (namespace NotificationSamples),
// written from how DrareRia.NotificationCenter and NotificationSamples.DefaultSerializer use it. There is
// no device: GameNotificationsManager schedules, lists and cancels notifications in memory; scheduling one
// whose id is pending replaces it; one whose delivery time has passed leaves the pending list (delivered)
// on the next Update. When a serializer is set, the pending list is saved through it after each change
// and read back by Initialize.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NotificationSamples
{
    public interface IGameNotification
    {
        int? Id { get; set; }
        string Title { get; set; }
        string Body { get; set; }
        string Subtitle { get; set; }
        string Group { get; set; }
        string Data { get; set; }
        int? BadgeNumber { get; set; }
        DateTime? DeliveryTime { get; set; }
    }

    public interface IGameNotificationsPlatform
    {
        IGameNotification CreateNotification();
    }

    public interface IPendingNotificationsSerializer
    {
        void Serialize(IList<PendingNotification> notifications);
        IList<IGameNotification> Deserialize(IGameNotificationsPlatform platform);
    }

    public class PendingNotification
    {
        public readonly IGameNotification Notification;
        public PendingNotification(IGameNotification notification) { Notification = notification; }
    }

    /// <summary>The only platform here: notifications that live in memory.</summary>
    public class LocalNotificationsPlatform : IGameNotificationsPlatform
    {
        sealed class LocalNotification : IGameNotification
        {
            public int? Id { get; set; }
            public string Title { get; set; }
            public string Body { get; set; }
            public string Subtitle { get; set; }
            public string Group { get; set; }
            public string Data { get; set; }
            public int? BadgeNumber { get; set; }
            public DateTime? DeliveryTime { get; set; }
        }

        public IGameNotification CreateNotification() => new LocalNotification();
    }

    public class GameNotificationsManager : MonoBehaviour
    {
        int nextId = 1;

        public IGameNotificationsPlatform Platform { get; } = new LocalNotificationsPlatform();
        public List<PendingNotification> PendingNotifications { get; } = new List<PendingNotification>();
        /// <summary>Notifications whose delivery time came while the manager ran.</summary>
        public List<IGameNotification> DeliveredNotifications { get; } = new List<IGameNotification>();
        public IPendingNotificationsSerializer Serializer { get; private set; }

        /// <summary>Sets the serializer and puts back the pending notifications it saved (none if it has none).</summary>
        public void Initialize(IPendingNotificationsSerializer serializer)
        {
            Serializer = serializer;
            PendingNotifications.Clear();
            var saved = serializer?.Deserialize(Platform);
            if (saved == null) return;
            foreach (var n in saved)
            {
                PendingNotifications.Add(new PendingNotification(n));
                if (n.Id.HasValue && n.Id.Value >= nextId) nextId = n.Id.Value + 1;
            }
        }

        public IGameNotification CreateNotification() => Platform.CreateNotification();

        /// <summary>Gives the notification an id if it has none; a pending one with the same id is replaced.</summary>
        public PendingNotification ScheduleNotification(IGameNotification notification)
        {
            if (notification.DeliveryTime == null) throw new ArgumentException("A notification needs a delivery time");
            if (!notification.Id.HasValue) notification.Id = nextId++;
            PendingNotifications.RemoveAll(p => p.Notification.Id == notification.Id);
            var pending = new PendingNotification(notification);
            PendingNotifications.Add(pending);
            Save();
            return pending;
        }

        public void CancelNotification(int id)
        {
            if (PendingNotifications.RemoveAll(p => p.Notification.Id == id) > 0) Save();
        }

        public void CancelAllNotifications()
        {
            PendingNotifications.Clear();
            Save();
        }

        void Update()
        {
            var now = DateTime.Now;
            var due = PendingNotifications.FindAll(p => p.Notification.DeliveryTime.Value <= now);
            if (due.Count == 0) return;
            foreach (var p in due)
            {
                PendingNotifications.Remove(p);
                DeliveredNotifications.Add(p.Notification);
            }
            Save();
        }

        void Save() => Serializer?.Serialize(PendingNotifications);
    }
}
