using System;
using UnityEngine;

namespace SmllGame
{
    /// <summary>
    /// One pool entry set in the inspector: the key the manager and the units use, and the template
    /// the pool copies.
    /// </summary>
    [Serializable]
    public class SGPoolTag
    {
        public string name;
        public GameObject obj;
    }
}
