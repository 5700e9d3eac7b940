using Animancer;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 蜘蛛卵孵化效果
    /// </summary>
    public class SpiderFactorySpawnEffect : MonoBehaviour
    {

    }
}
