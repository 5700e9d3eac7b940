using UnityEngine;

namespace SmllGame
{
    /// <summary>
    /// A point on the units' path; the manager numbers the points by their order in its list.
    /// </summary>
    public class SG1PathPoint : MonoBehaviour
    {
        public int m_index;
    }
}
