/*
 * Each frame, rotates this object about Z so that its local up axis points toward the target, or
 * directly away from it when forward is false.
 */
using UnityEngine;

namespace Lanvevan
{
    public class LookForward : MonoBehaviour
    {
        public Transform target;
        public bool forward = true;

        public void Update()
        {
            var dir = target.position - transform.position;
            var tf = forward ? 1 : -1;
            dir *= tf;
            // Atan2(x, y) measures from +Y: a dir of (1,0) gives 90 degrees, so the -90 degree Z
            // turn points up toward +x.
            var angle = Mathf.Atan2(dir.x, dir.y) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0, 0,-angle);
        }
    }
}
