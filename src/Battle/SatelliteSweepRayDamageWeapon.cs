/*
 * Sweeps a damaging beam across a qualifying unit found in range, while raising attr.burningRate
 * for duration. CanFire needs ammo and a unit within range of the point on the ground under the
 * host. StartSweep turns the remaining ammo into the width of the sweep, then resets ammo to the
 * sweep length. Losing the target empties ammo and starts a reload.
 */
using UnityEngine;
namespace Battle {
public class SatelliteSweepRayDamageWeapon : RaySweepWeapon
{
    private SatelliteAircraftBehavior aircraftBehavior;
    protected override void Awake()
    {
        base.Awake();
        aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
    }

    public override bool CanFire()
    {
        if (!IsStateValid())
        {
            return false;
        }

        var pos = host.transform.position;
        // Searching from y 0.05 measures range from the ground point under the host.
        pos.y = 0.05f;
        target = UnitMgr.Instance.FindUnit(targetTeam, targetTag,
                                           targetRule, weaponAttr.range, pos, null);
        if (target != null) {
            return true;
        }

        return false;
    }

    public override bool IsStateValid()
    {
        return weaponAttr.ammo > 0;
    }

    public override void StartFire()
    {
        aircraftBehavior.isAnotherMove = true;
        // burningRate returns to 0 after duration, whether or not firing has stopped.
        attr.burningRate = weaponAttr.damageRate;
        base.StartFire();
        Util.RunCoroutine(this, weaponAttr.duration, () =>
        {
            attr.burningRate = 0;
        });
    }
    public override void StopFire()
    {
        base.StopFire();
        aircraftBehavior.isAnotherMove = false;
    }

    public override bool Aim(Vector3 targetVector)
    {
        host.transform.LookAt(targetVector);
        return true;
    }

    public override void Fire()
    {
        if (target == null || target.IsDead) {
            weaponAttr.ammo = 0;
            StartReload ();
            StopFire ();
        }
        base.Fire();
    }

    public override void StartSweep()
    {
        if (anim != null)
        {
            anim.TryPlay(animName);
        }
        var pos = target.unit.transform.position;
        // The tangent is perpendicular to both the target's position vector and up. If that
        // position is at the world origin or straight above it, the tangent is zero and both sweep
        // points fall on the target.
        var tan = Vector3.Cross (pos, Vector3.up);    /* 切线方向 */
        // The sweep width equals the ammo left, so 10 ammo puts the end points 5 on either side of
        // the target.
        var radius              = weaponAttr.ammo / 2f;                    /* 扇形旋转半径 */
        var leftSweepPoint                = pos + tan.normalized * radius;
        // Once the points are set, ammo becomes maxAmmo / sweepSpeed; maxAmmo 6 with sweepSpeed 2
        // gives 3.
        var rightSweepPoint               = pos - tan.normalized * radius;
        /* 左右扇形方向 */
        dir       = (rightSweepPoint - leftSweepPoint).normalized;
        /* 设置扫射点 */
        targetPos = leftSweepPoint;
        /* 清空范围内可扫射目标列表 */
        targets.Clear();
        /* 射击距离 */
        weaponAttr.ammo = weaponAttr.maxAmmo / sweepSpeed;
    }
}
}
