/*
 * Editor marker that shows in the inspector its horizontal distance from the world origin, and
 * hides its point and label objects when it wakes.
 */
using UnityEngine;

namespace Battle
{
    [ExecuteInEditMode]
    public class GridPoint : MonoBehaviour
    {
        public string radius;
        public GameObject objPoint;
        public GameObject objText;
        public string nullstring;
        void OnValidate()
        {
            // Only x and z count: a position of (3, 10, 4) shows distance 5.
            var point = new Vector2(transform.position.x, transform.position.z);
            radius = "距离:" + point.magnitude.ToString();
        }

        void Awake()
        {
            if (objPoint != null)
            {
                objPoint.SetActive(false);
            }

            if (objText != null)
            {
                objText.SetActive(false);
            }
        }
    }
}
