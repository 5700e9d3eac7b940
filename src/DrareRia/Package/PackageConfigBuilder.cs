namespace DrareRia.Package
{
    /// <summary>
    /// Fills PackageConfig from the package: AppStore is the first line of Data/AppStore.txt, and
    /// stays as it is when the package has no such file.
    /// </summary>
    public static class PackageConfigBuilder
    {
        public static void RefreshHashSalt()
        {
            var bytes = PackageLoader.ReadAllBytes("Data/AppStore.txt");
            if (bytes == null) return;
            var text = System.Text.Encoding.UTF8.GetString(bytes);
            var end = text.IndexOfAny(new[] { '\r', '\n' });
            PackageConfig.AppStore = (end < 0 ? text : text.Substring(0, end)).Trim();
        }
    }
}
