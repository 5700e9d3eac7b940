/*
 * Owns the single xLua environment. Reset disposes any previous environment, builds a new one with
 * the extra libraries opened, and restarts a coroutine that calls Tick on it at a fixed real-time
 * interval.
 */
using System.Collections;
using UnityEngine;
using XLua;

namespace DrareRia
{
    public class LuaManager : SingletonBehaviour<LuaManager>
    {
        public LuaEnv LuaEnv { get; private set; } // LuaEnv
        public LuaFunction Require { get { return LuaEnv.Global.Get<LuaFunction>("require"); } }
        public float CollectInterval = 5; // 间隔多少秒清除一次垃圾释放内存，0不清理内存
        public bool Ready { get; set; }
        private LuaLoader luaLoader_; // 加载脚本的Lua loader

        //在这初始化一下Lua，确保只创建一个
        protected override void OnAwake()
        {
            Reset();
        }

        /// <summary>
        /// Clears Ready and the stored loader, so AddLoader must be called again before SearchFile.
        /// StopAllCoroutines keeps only one collection loop running, but it also stops any other
        /// coroutine on this component.
        /// </summary>
        public void Reset()
        {
            if (LuaEnv != null)
            {
                try
                {
                    LuaEnv.Dispose();
                }
                catch (System.Exception ex)
                {
                    Log.Error(ex.Message);
                }
            }

            LuaEnv = new LuaEnv();
            XLua.LuaDLL.Custom.Lua.luaopen_extlibs(LuaEnv.L);

            Ready = false;
            luaLoader_ = null;
            StopAllCoroutines();
            // CollectInterval is read here, so changing it takes effect only at the next Reset.
            StartCoroutine(CollectGarbage(CollectInterval));
        }

        //增加自定义loader
        public void AddLoader(LuaLoader loader)
        {
            LuaEnv.AddLoader(loader);
            luaLoader_ = loader;
        }

        //清除垃圾
        private IEnumerator CollectGarbage(float time)
        {
            WaitForSecondsRealtime delay = new WaitForSecondsRealtime(time);
            while (true)
            {
                yield return delay;
                LuaEnv.Tick();
            }
        }

        /// <summary>
        /// Uses only the most recently added loader; any change the loader makes to the path
        /// through ref is not returned.
        /// </summary>
        public byte[] SearchFile(string path)
        {
            return luaLoader_.SearchFile(ref path);
        }
    }
}
