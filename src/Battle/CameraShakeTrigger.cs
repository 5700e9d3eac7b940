/*
 * Stomp starts a bounce camera shake from the given source position using the inspector-set
 * shakeParams.
 */
using UnityEngine;

namespace Battle
{
    public class CameraShakeTrigger : MonoBehaviour
    {
        public CameraShake.BounceShake.Params shakeParams;

        public void Stomp(Vector3 sourcePosition)
        {
            CameraShake.CameraShaker.Shake(new CameraShake.BounceShake(shakeParams, sourcePosition));
        }
    }
}
