using UnityEngine;

namespace DrareRia.MVVM
{
    /// <summary>
    /// Base of the components that bind a view to its model.
    /// </summary>
    public abstract class ViewWatcher : MonoBehaviour
    {
    }

    /// <summary>
    /// A watcher that shows the model's value: it has OnValueChanged overloads, which Lua calls by
    /// name.
    /// </summary>
    public interface INotifyModelChanged
    {
    }

    /// <summary>
    /// A watcher that reports edits of the view: it has an OnViewChanged action property, which Lua
    /// sets.
    /// </summary>
    public interface INotifyViewChanged
    {
    }

    /// <summary>
    /// A watcher that reports a UI event: it has a Callback action property, which Lua sets.
    /// </summary>
    public interface INotifyUnityAction
    {
    }
}
