/*
 * Resolves Lua module names to file bytes by trying each added search path in the order added.
 * Subclasses decide how a path is read: LuaRawLoader reads from the file system and LuaPakLoader
 * goes through PackageLoader. The implicit conversion lets a loader be passed directly where XLua
 * expects a CustomLoader.
 */
using System.Collections.Generic;
using System.IO;

namespace DrareRia
{
    public abstract class LuaLoader
    {
        public void AddSearchPath(string path)
        {
            searchPathList_.Add(path);
        }

        public byte[] SearchScript(ref string filePath)
        {
            // Dots become folder separators and the extension becomes .lua; e.g. "ui.shop" gives
            // "ui/shop.lua".
            filePath = Path.ChangeExtension(filePath.Replace('.', '/'), ".lua");
            return SearchFile(ref filePath);
        }

        public byte[] SearchFile(ref string filePath)
        {
            foreach (var searchPath in searchPathList_)
            {
                // The first search path whose read returns bytes wins, and filePath is rewritten
                // to that full path; with no match filePath keeps the relative path and null is
                // returned.
                var newFilePath = Path.Combine(searchPath, filePath);
                var bytes = ReadFile(newFilePath);
                if (bytes != null)
                {
                    filePath = newFilePath;
                    return bytes;
                }
            }
            return null;
        }

        public static implicit operator XLua.LuaEnv.CustomLoader(LuaLoader loader) => loader.SearchScript;

        private readonly List<string> searchPathList_ = new List<string>();

        protected abstract byte[] ReadFile(string filePath);
    }

    public class LuaRawLoader : LuaLoader
    {
        protected override byte[] ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }
            return File.ReadAllBytes(filePath);
        }
    }

    public class LuaPakLoader : LuaLoader
    {
        protected override byte[] ReadFile(string filePath)
        {
            return DrareRia.Package.PackageLoader.ReadAllBytes(filePath);
        }
    }
}
