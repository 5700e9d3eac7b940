/*
 * Holds a single per-turret default rotation value, -60 unless set.
 */
using UnityEngine;

namespace Battle
{
    public class TurretDefaultRotate : MonoBehaviour
    {
        public float defaultRotate = -60;
    }
}
