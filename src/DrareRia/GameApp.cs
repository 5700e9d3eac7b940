using System;
using UnityEngine;

namespace DrareRia
{
    /// <summary>
    /// The boot object of the first scene: creates the Lua host, lets it load scripts from the
    /// package's Lua folder, and runs the entry module.
    /// </summary>
    public class GameApp : SingletonBehaviour<GameApp>
    {
        /// <summary>
        /// The module run at start, found under Lua/ in the package.
        /// </summary>
        public string Entry = "main";

        protected override void OnAwake()
        {
            DontDestroyOnLoad(gameObject);
            gameObject.RequireComponent<UpdateManager>();
            var luaManager = gameObject.RequireComponent<LuaManager>();
            var loader = new LuaPakLoader();
            loader.AddSearchPath("Lua");
            luaManager.AddLoader(loader);
            luaManager.Ready = true;
        }

        private void Start()
        {
            try
            {
                LuaManager.Instance.Require.Action(Entry);
            }
            catch (Exception ex)
            {
                Log.Error($"Entry module {Entry} failed: {ex.Message}");
            }
        }
    }
}
