/*
 * Lists objects that EzPool.Spawn hides, or randomly shows, on each spawn.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 随机隐藏子节点物体
    /// </summary>
    public class HideNode : MonoBehaviour
    {
        public List<GameObject> hideNodes = new List<GameObject>();
    }
}
