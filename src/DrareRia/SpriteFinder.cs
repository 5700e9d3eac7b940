/*
 * Looks up a sprite by name in an inspector-assigned array, returning the first match, or null
 * without logging.
 */
using UnityEngine;

namespace DrareRia
{
    public class SpriteFinder : SingletonBehaviour<SpriteFinder>
    {
        public Sprite[] SpriteList; // Sprite列表

        public Sprite Find(string name)
        {
            foreach (var item in SpriteList)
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
