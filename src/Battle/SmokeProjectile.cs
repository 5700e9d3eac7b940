/*
 * Empty MonoBehaviour with no fields or methods; it only marks an object.
 */
using UnityEngine;

namespace Battle
{
    public class SmokeProjectile : MonoBehaviour
    {
    }
}
