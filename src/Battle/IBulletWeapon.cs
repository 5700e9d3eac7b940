using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A weapon whose bullets or rays hit what its layer mask holds; UnitMgr points the mask at
    /// the opposing side when the unit joins a team.
    /// </summary>
    public interface IBulletWeapon
    {
        LayerMask BulletLayerMask { get; set; }
    }
}
