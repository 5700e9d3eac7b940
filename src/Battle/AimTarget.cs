/*
 * Lets a tap on an enemy point the main tower's first weapon at that enemy, and keeps a per-frame
 * state of whether that target can be hit and is in range. OnTouch is subscribed to LeanTouch taps
 * only while the component is enabled. It sphere-casts from the tapped screen point against the
 * Enemy layer and picks the hit unit nearest the tap on screen. In idle or PvP mode it only
 * dispatches an idle aim event; otherwise it calls SetTarget and dispatches an aim event.
 * SetTarget writes both the public target and mainTower.weapons[0].target and resets aimState,
 * which Update then recomputes each frame.
 */
using Lean.Touch;
using UnityEngine;
using UnityEngine.Serialization;

namespace Battle
{
    // 这个是超级武器挂的脚本  
    public class AimTarget : MonoBehaviour
    {
        // 主炮
        public Unit mainTower;

        /// <summary>
        /// Filled in Awake with the "Enemy" layer; OnTouch's sphere cast hits only colliders on
        /// that layer.
        /// </summary>
        private int layerMask;

        /// <summary>
        /// SetTarget sets this to Null on every call, or to Forbid when the weapon cannot hit the
        /// unit; Update sets Forbid, InRange or OutRange while the weapon has a living target.
        /// </summary>
        public AimState aimState;
        public UnitId target;

        /// <summary>
        /// Written by Update with the first living enemy found within weapon range; nothing in this
        /// class clears it.
        /// </summary>
        public UnitId inRangeTarget;

        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                // If mainTower is null, both branches return before isEnabled is stored, so the
                // property keeps its old value.
                if (value == true)
                {
                    if (mainTower == null)
                        return;
                    mainTower.weapons[0].autoFindTarget = true;
                }
                else
                {
                    // 关闭超级武器了，自动瞄准和之前瞄准的目标也要停止
                    if (mainTower == null)
                        return;
                    mainTower.weapons[0].autoFindTarget = false;
                    SetTarget(null);
                }

                isEnabled = value;
            }
        }

        private void Awake()
        {
            layerMask = LayerMask.GetMask("Enemy");
        }

        private void OnEnable()
        {
            // Paired with the removal in OnDisable so a disabled component gets no tap callbacks.
            LeanTouch.OnFingerTap += OnTouch;
        }

        private void OnDisable()
        {
            LeanTouch.OnFingerTap -= OnTouch;
        }

        private void SetTarget(UnitId unit)
        {
            target = unit;
            // Reset before the tag check, so a successful aim leaves Null here until Update
            // recomputes it on the next frame.
            aimState = AimState.Null;
            // 超级武器瞄准目标
            if (mainTower == null)
                return;
            var weapon = mainTower.weapons[0];
            if (unit == null)
            {
                weapon.target = null;
            }
            else if ((unit.unit.unitTag & weapon.targetTag) != 0)
            {
                // Firing is stopped only when the target really changes, so tapping the current
                // target again does not interrupt the weapon.
                if (weapon.target != unit)
                {
                    weapon.StopFire();
                }

                weapon.target = unit;
            }
            else
            {
                // The weapon drops its target, but the public target field still holds the tapped
                // unit, and aimState shows Forbid.
                weapon.target = null;
                aimState = AimState.Forbid;
            }
        }

        private void OnTouch(LeanFinger finger)
        {
            // 点击在ui上不处理
            if (finger.IsOverGui == true)
            {
                return;
            }

            // The camera is looked up by object name on every tap; if no object is called "Main
            // Camera", the tap is ignored.
            GameObject go = GameObject.Find("Main Camera");
            if (go == null)
            {
                return;
            }

            var camera = go.GetComponent<Camera>();
            // Uses a radius of 3 and a length of 2000. Hits are written into the shared static
            // Weapon.raycastHits buffer, so count can never exceed that buffer's length.
            int count = Physics.SphereCastNonAlloc(camera.ScreenPointToRay(finger.ScreenPosition), 3f,
                Weapon.raycastHits,
                2000,
                layerMask);
            if (count == 0)
            {
                // 没有射线射中任何目标
                return;
            }

            Unit closeUnit = null;
            // Starts at 1000 screen pixels, so a hit farther than that from the tap is never
            // picked. For units at 40 px and 1200 px the 40 px one wins; if only the 1200 px one
            // was hit, nothing is chosen.
            float minDis = 1000;
            // 挑选出离点击位置最近的单位
            for (int i = 0; i < count; i++)
            {
                if (i >= Weapon.raycastHits.Length)
                {
                    break;
                }

                RaycastHit hit = Weapon.raycastHits[i];

                Unit unitScript = hit.transform.GetComponent<Unit>();
                if (unitScript == null)
                {
                    continue;
                }

                // Invisible units cannot be picked by tapping, even when the cast hits them.
                if (Util.HasTag(unitScript.unitTag, UnitTag.Invisible))
                {
                    continue;
                }

                var dis = Vector2.Distance(camera.WorldToScreenPoint(hit.transform.position), finger.ScreenPosition);
                if (dis < minDis)
                {
                    closeUnit = unitScript;
                    minDis = dis;
                }
            }

            if (closeUnit == null)
            {
                return;
            }

            // In idle mode or PvP a tap never changes the weapon's target; it only raises the idle
            // aim event.
            if (Spawner.Instance.BattleMode == BattleMode.Idle || Spawner.Instance.IsPvp)
            {
                BattleAgent.Instance.DispatchIdleAimEvent();
            }
            else
            {
                SetTarget(closeUnit.UnitId);
                BattleAgent.Instance.DispatchAimEvent();
            }
        }

        private void Update()
        {
            if (mainTower == null)
                return;
            var weapon = mainTower.weapons[0];

            // With no target, or a dead one, this block is skipped and aimState keeps whatever
            // value it last had.
            if (weapon.target != null && weapon.target.IsDead == false)
            {
                {
                    if (Util.HasTag(weapon.target.unit.unitTag, UnitTag.Invisible))
                    {
                        SetTarget(null);
                        return;
                    }
                    else if (mainTower.UnitId.IsDead)
                    {
                        // A dead main tower forces Forbid and returns early, which also skips the
                        // auto-find block below.
                        aimState = AimState.Forbid;
                        return;
                    }
                    else
                    {
                        // The range test is inclusive: with a weapon range of 10, a target exactly
                        // 10 away counts as InRange.
                        var isInRange = (Util.ToVector2(weapon.target.unit.transform.position) -
                                         Util.ToVector2(transform.position)).magnitude <=
                                        weapon.weaponAttr.range;
                        aimState = isInRange ? AimState.InRange : AimState.OutRange;
                    }
                }
            }

            var spawner = Spawner.Instance;
            // This runs every frame, independent of any tapped target. While some living enemy is
            // in range, the enter-range event is dispatched again on each frame for the first such
            // enemy in UnitMgr's list.
            if (spawner.BattleMode == BattleMode.Challenge &&
                spawner.level < table.Config.Instance.GetCommon().SoftTipsChoose)
            {
                // 自动找目标
                foreach (var enemy in UnitMgr.Instance.enemies)
                {
                    if (enemy.UnitId.IsDead == true)
                    {
                        continue;
                    }

                    var distSelf = Util.ToVector2(enemy.transform.position) -
                                   Util.ToVector2(transform.position);
                    if (distSelf.magnitude <= weapon.weaponAttr.range)
                    {
                        inRangeTarget = enemy.UnitId;
                        BattleAgent.Instance.DispatchEnemyEnterRange(enemy.transform);
                        break;
                    }
                }
            }
        }
    }
}
