using UnityEngine;

namespace BattleBrick
{
    /// <summary>
    /// Returns this object to the cache once m_duration seconds have passed since it was last
    /// enabled.
    /// </summary>
    public class BattleBrickAutoDestroy : MonoBehaviour
    {
        public float m_duration = 0.5f;
        private float m_timeTmep = 0f;

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            m_timeTmep += Time.deltaTime;
            if (m_timeTmep >= m_duration)
            {
                // The cache only re-parents the object and does not disable it, so Update keeps
                // running and will cache it again every frame after this.
                BattleBrickCache.Instance.Cache(gameObject);
            }
        }

        /// <summary>
        /// Reset on enable so a pooled object gets its full duration again each time it is reused.
        /// </summary>
        private void OnEnable()
        {
            m_timeTmep = 0;
        }
    }
}
