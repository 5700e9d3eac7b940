/*
 * Flies like ParabolaProjectile but is removed through UnitMgr instead of the pool.
 */
namespace Battle
{
    public class PoisonParabolaProjectile : ParabolaProjectile
    {
        protected override void DespawnSelf()
        {
            UnitMgr.Instance.RemoveEnemy(gameObject, true);
        }
    }
}
