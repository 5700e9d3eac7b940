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
}
