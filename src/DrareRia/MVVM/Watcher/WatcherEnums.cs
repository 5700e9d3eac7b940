namespace DrareRia.MVVM.Watcher
{
    /// <summary>
    /// How ButtonStateWatcher shows a button: usable, greyed out, or hidden.
    /// </summary>
    public enum ButtonState
    {
        Normal,
        Gray,
        Hidden,
    }

    /// <summary>
    /// How a group watcher gets its children: from an OSA list, by finding them, or by cloning a
    /// template.
    /// </summary>
    public enum GroupType
    {
        OSA,
        Find,
        Clone,
    }

    public enum SortType
    {
        None,
        Asc,
        Desc,
    }
}
