/*
 * Editor helper that scales its range marker to the configured range. When reset, it hides the
 * marker and moves the point down onto the Ground layer.
 */
using UnityEngine;

namespace Battle
{
    [ExecuteInEditMode]
    public class SpawnerPoint : MonoBehaviour
    {
        public GameObject range_obj;
        public float range = 1.5f;

        void OnValidate()
        {
            range_obj.transform.localScale = new Vector3(range, range, range);
        }

        public void Reset()
        {
            if (range_obj != null)
                range_obj.gameObject.SetActive(false);

            int groundMask = LayerMask.GetMask("Ground");
            Vector3 start = transform.position;
            // The ray starts at height 100 and reaches 1000 units down. If no ground is hit, the
            // position is kept.
            start.y = 100f;
            RaycastHit hit;
            if (Physics.Raycast(new Ray(start, Vector3.down), out hit, 1000f, groundMask))
            {
                transform.position = hit.point;
            }
        }
    }
}
