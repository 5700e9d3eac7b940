using System.Collections.Generic;
using UnityEngine;

namespace SmllGame
{
    /// <summary>
    /// Pool of copies of one template. Cached objects are only deactivated and stay where they are;
    /// Get hands one back active, or a new copy when none is free.
    /// </summary>
    public class SMPool
    {
        private GameObject m_template;
        private Stack<GameObject> m_free = new Stack<GameObject>();

        public SMPool(GameObject template)
        {
            m_template = template;
        }

        public GameObject Get()
        {
            GameObject obj = null;
            // Objects destroyed while cached are skipped.
            while (obj == null && m_free.Count > 0)
            {
                obj = m_free.Pop();
            }
            if (obj == null)
            {
                obj = Object.Instantiate(m_template);
                obj.name = m_template.name;
            }
            obj.SetActive(true);
            return obj;
        }

        public void Cache(GameObject obj)
        {
            obj.SetActive(false);
            if (!m_free.Contains(obj))
            {
                m_free.Push(obj);
            }
        }
    }
}
