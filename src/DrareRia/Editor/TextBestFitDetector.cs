/*
 * Draws red Scene-view outlines around every Text on or below this object that has best fit
 * enabled, optionally including inactive children.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.Editor
{
    [ExecuteAlways]
    public class TextBestFitDetector : MonoBehaviour
    {
        public bool IncludeInactive = false;

        /// <summary>
        /// Shared scratch buffer for GetWorldCorners, so no array is allocated per draw.
        /// </summary>
        private static readonly Vector3[] corners = new Vector3[4];

        private void OnDrawGizmos()
        {
            Color color = Gizmos.color;
            Gizmos.color = Color.red;
            Text[] arr = transform.GetComponentsInChildren<Text>(IncludeInactive);
            foreach (var g in arr)
            {
                if (g.resizeTextForBestFit)
                {
                    (g.transform as RectTransform).GetWorldCorners(corners);
                    for (int i = 0; i < 4; ++i)
                    {
                        // Corner i joins corner i+1, and index 3 wraps to 0 to close the
                        // rectangle.
                        Gizmos.DrawLine(corners[i], corners[(i + 1) % 4]);
                    }
                }
            }
            Gizmos.color = color;
        }
    }
}
