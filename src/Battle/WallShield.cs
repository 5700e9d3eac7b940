/*
 * Holds a shield amount and shows it through a child object named "wall". A positive SetShield
 * shows the wall and starts a 10-second window, after which Update zeroes the value and hides it.
 * A zero or negative amount, or disabling the component, hides it at once.
 */
using System;
using UnityEngine;

namespace Battle
{
    public class WallShield : MonoBehaviour
    {
        public float value;
        private float t;
        private GameObject shieldGo;

        private void Awake() {
            shieldGo = Util.FindObject(gameObject, "wall");
        }
        public void SetShield(float v)
        {
            // Negative input is clamped, so the value never goes below zero.
            value = Math.Max(0, v);
            if (value > 0)
            {
                if(shieldGo != null) shieldGo.SetActive(true);
                enabled = true;
                // Every positive call restarts the full 10 seconds.
                t = Time.time + 10;
            }
            else
            {
                if (shieldGo != null) shieldGo.SetActive(false);
                enabled = false;
            }
        }

        void Update()
        {
            if (Time.time > t)
            {
                enabled = false;
                value = 0;
                if (shieldGo != null) shieldGo.SetActive(false);
            }
        }

        private void OnDisable() {
            if (shieldGo != null) shieldGo.SetActive(false);
        }
    }
}
