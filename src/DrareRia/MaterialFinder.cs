/*
 * Looks up a material by name in an inspector-assigned array, returning the first match, or null
 * without logging.
 */
using UnityEngine;

namespace DrareRia
{
    public class MaterialFinder : SingletonBehaviour<MaterialFinder>
    {
        public Material[] MaterialList; // 材质列表

        public Material Find(string name)
        {
            foreach (var item in MaterialList)
            {
                if (item.name == name)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
