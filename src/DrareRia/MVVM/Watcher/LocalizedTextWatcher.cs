/*
 * Sets a LocalizedText's key from a string, or from a Lua array whose first entry is the key and
 * whose remaining entries are format arguments.
 */
using UnityEngine;
using UnityEngine.UI;
using DrareRia.Locale;
using System.Collections.Generic;
using XLua;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LocalizedText))]
    public class LocalizedTextWatcher : ComponentWatcher<LocalizedText>, INotifyModelChanged
    {
        public void OnValueChanged(string value)
        {
            Target.Key = value;
        }

        public void OnValueChanged(LuaTable value)
        {
            if (value == null) return;
            var buff = new List<string>();
            value.IPairs<string>((index, val) => { buff.Add(val); });
            var len = buff.Count;
            // An empty table leaves the text unchanged.
            if (len == 0) return;
            if (len == 1)
            {
                Target.Key = buff[0];
                return;
            }
            // For example, {"k","1","2"} gives len 3, so args becomes ["1","2"] and Format is
            // called with "k" and those two arguments.
            var args = new string[len - 1];
            System.Array.Copy(buff.ToArray(), 1, args, 0, args.Length);
            Target.Format(buff[0], args);
        }
    }
}
