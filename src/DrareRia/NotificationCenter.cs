/*
 * Singleton that exposes the GameNotificationsManager on its own game object, obtained through
 * RequireComponent when the singleton wakes.
 */
using NotificationSamples;
using UnityEngine;

namespace DrareRia
{
    public class NotificationCenter : SingletonBehaviour<NotificationCenter>
    {
        public GameNotificationsManager NotificationManager { get; private set; }

        protected override void OnAwake()
        {
            NotificationManager = gameObject.RequireComponent<GameNotificationsManager>();
        }
    }
}
