using System.IO;

namespace DrareRia.Package
{
    /// <summary>
    /// Reads the game's files (Lua, Data/Config.bin) from the package root, which the start points
    /// at the game folder.
    /// </summary>
    public static class PackageLoader
    {
        public static string Root = Directory.GetCurrentDirectory();

        /// <summary>
        /// The file's bytes, or null when the package has no such file.
        /// </summary>
        public static byte[] ReadAllBytes(string path)
        {
            var fullPath = Path.Combine(Root, path);
            return File.Exists(fullPath) ? File.ReadAllBytes(fullPath) : null;
        }
    }
}
