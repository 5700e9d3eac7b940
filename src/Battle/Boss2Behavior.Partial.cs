using UnityEngine;

namespace Battle
{
    public partial class Boss2Behavior
    {
        /// <summary>
        /// 钻出地面: moves underground to a random spot 12–17 from the origin, becomes visible
        /// and plays "up"; OnUpEnd restores the collider and the timers.
        /// </summary>
        void Up()
        {
            isDigging = true;
            DigToRandomPosition();
            Util.UnsetTag(ref host.unitTag, UnitTag.Invisible);
            anim.TryPlay("up");
        }

        /// <summary>
        /// 钻入地下: turns invisible and plays "down"; OnDownEnd shrinks the collider.
        /// </summary>
        void Down()
        {
            isDigging = true;
            Util.SetTag(ref host.unitTag, UnitTag.Invisible);
            anim.TryPlay("down");
        }

        /// <summary>
        /// 开火: plays "fire"; Fire deals the hit 1 second in, and OnFireEnd returns to stand.
        /// </summary>
        void StartFire()
        {
            isFiring = true;
            fireActionTime = Time.time + 1f;
            anim.TryPlay("fire");
        }
    }
}
