/*
 * Looks up a component in the hand-filled Children list by its object name, returning the first
 * match in list order, or null when none matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DrareRia
{
    [DisallowMultipleComponent]
    public class ChildFinder : MonoBehaviour
    {
        public string type;
        public List<Component> Children;

        public Component Find(string name)
        {
            foreach (var child in Children)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }
    }
}
