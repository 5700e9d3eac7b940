/*
 * Stores pending notifications in a binary file and rebuilds them through a platform. Serialize
 * writes a version byte and a count, then for each notification an optional id, five strings, an
 * optional badge number and the delivery time in ticks. Deserialize reads the same fields back in
 * the same order, so a change to one side needs the same change to the other.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NotificationSamples
{
    public class DefaultSerializer : IPendingNotificationsSerializer
    {
        /// <summary>
        /// Written as the first byte; Deserialize reads Data only when this byte is above zero, so
        /// files with version 0 still load.
        /// </summary>
        private const byte Version = 1;

        private readonly string filename;

        public DefaultSerializer(string filename)
        {
            this.filename = filename;
        }

        public void Serialize(IList<PendingNotification> notifications)
        {
            // FileMode.Create replaces any existing file, so each call rewrites the whole list.
            using (var file = new FileStream(filename, FileMode.Create))
            {
                using (var writer = new BinaryWriter(file))
                {
                    writer.Write(Version);
                    writer.Write(notifications.Count);

                    foreach (PendingNotification pending in notifications)
                    {
                        IGameNotification notification = pending.Notification;

                        // Each optional value is written as a presence flag, followed by the value
                        // only when it is present.
                        writer.Write(notification.Id.HasValue);
                        if (notification.Id.HasValue)
                        {
                            writer.Write(notification.Id.Value);
                        }

                        // Null strings are saved as empty strings, so they come back as empty
                        // rather than null.
                        writer.Write(notification.Title ?? "");
                        writer.Write(notification.Body ?? "");
                        writer.Write(notification.Subtitle ?? "");
                        writer.Write(notification.Group ?? "");
                        writer.Write(notification.Data ?? "");

                        writer.Write(notification.BadgeNumber.HasValue);
                        if (notification.BadgeNumber.HasValue)
                        {
                            writer.Write(notification.BadgeNumber.Value);
                        }

                        // Every notification needs a delivery time here, because Value on an empty
                        // nullable throws; it is stored as ticks.
                        writer.Write(notification.DeliveryTime.Value.Ticks);
                    }
                }
            }
        }

        public IList<IGameNotification> Deserialize(IGameNotificationsPlatform platform)
        {
            // A missing file yields null rather than an empty list.
            if (!File.Exists(filename))
            {
                return null;
            }

            using (var file = new FileStream(filename, FileMode.Open))
            {
                using (var reader = new BinaryReader(file))
                {
                    // The version is read first, and only the Data field depends on it.
                    byte version = reader.ReadByte();
                    int count = reader.ReadInt32();

                    var result = new List<IGameNotification>(count);
                    for (int i = 0; i < count; i++)
                    {
                        // Each entry starts as a platform-created notification, and the stored
                        // fields are then set on it.
                        IGameNotification notification = platform.CreateNotification();

                        if (reader.ReadBoolean())
                        {
                            notification.Id = reader.ReadInt32();
                        }

                        notification.Title = reader.ReadString();
                        notification.Body = reader.ReadString();
                        notification.Subtitle = reader.ReadString();
                        notification.Group = reader.ReadString();

                        if (version > 0)
                        {
                            notification.Data = reader.ReadString();
                        }

                        if (reader.ReadBoolean())
                        {
                            notification.BadgeNumber = reader.ReadInt32();
                        }

                        // Ticks are restored as local time, because the file does not store the
                        // DateTime kind.
                        notification.DeliveryTime = new DateTime(reader.ReadInt64(), DateTimeKind.Local);

                        result.Add(notification);
                    }

                    return result;
                }
            }
        }
    }
}
