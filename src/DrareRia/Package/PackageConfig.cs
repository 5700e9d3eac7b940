namespace DrareRia.Package
{
    /// <summary>
    /// The build's package settings: AppStore is the store channel the build was made for ("MhtHW",
    /// "XunLuH5", ...), empty for none.
    /// </summary>
    public static class PackageConfig
    {
        public static string AppStore = "";
    }
}
