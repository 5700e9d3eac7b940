using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 对象池基础
    /// </summary>
    public class BasePoolObj :MonoBehaviour
    {
    }

}
