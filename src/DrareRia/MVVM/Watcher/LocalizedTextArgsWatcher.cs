/*
 * Supplies format arguments to a LocalizedText from the model. A single int or string becomes one
 * argument, and a Lua array table becomes a list of arguments.
 */
using UnityEngine;
using DrareRia.Locale;
using XLua;
using System.Collections.Generic;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LocalizedText))]
    public class LocalizedTextArgsWatcher : ComponentWatcher<LocalizedText>, INotifyModelChanged
    {
        public void OnValueChanged(int value)
        {
            Target.Args = new string[] { value.ToString() };
        }

        public void OnValueChanged(string value)
        {
            Target.Args = new string[] { value };
        }

        public void OnValueChanged(LuaTable value)
        {
            // A null table is ignored, so the previous Args stay in place.
            if (value == null) return;
            var args = new List<string>();
            // IPairs walks the array part in order, so the table {"a","b"} gives Args ["a","b"].
            value.IPairs<string>((index, arg) => { args.Add(arg); });
            Target.Args = args.ToArray();
        }
    }
}
