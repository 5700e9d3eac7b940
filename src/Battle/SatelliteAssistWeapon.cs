/*
 * Grants a shield to a whole team. After a first-shot delay, each firing cycle starts one linear
 * tween from 0 to attr.Damage * weaponAttr.damageRate over fireDuration and broadcasts each step's
 * increase through BattleAgent.DispatchShieldChange. StartFire re-arms the one-shot tween, Fire
 * runs it once fireActionTime has passed and ends the cycle after fireDuration, and StopFire
 * restarts the cooldown from that moment.
 */
using DG.Tweening;
using UnityEngine;

namespace Battle
{
    public class SatelliteAssistWeapon : Weapon
    {
        /// <summary>
        /// 首次攻击CD
        /// </summary>
        public float firstFireCd = 5f;

        /// <summary>
        /// 首次攻击
        /// </summary>
        private bool first = true;

        /// <summary>
        /// 是否已经开火
        /// </summary>
        private bool fired = false;

        /// <summary>
        /// tween动画
        /// </summary>
        private Tweener doTween;

        /// <summary>
        /// 是否游戏结束
        /// </summary>
        private bool isGameOver = false;

        /// <summary>
        /// Always reports ready without turning, since the shield is sent to a team rather than
        /// aimed at a point.
        /// </summary>
        public override bool Aim()

        {
            return true;
        }

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            isGameOver = false;
            BattleAgent.Instance.GameOverEvent += OnGameOver;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
        }

        public override void StartFire()
        {
            base.StartFire();
            fired = false;
        }

        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        /// <summary>
        /// firstFireCd applies only before the first shield; after that the base cooldown rules
        /// take over.
        /// </summary>
        public override bool IsStateValid()
        {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }
            return base.IsStateValid();
        }

        public override void Fire()
        {
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                // Cleared only once a shield actually starts, so a Fire call made before
                // fireActionTime keeps the firstFireCd rule.
                first = false;
                fired = true;
                fireDuration = isNormalAttack ? fireDuration : 2f; // 如果是技能则持续2s
                if (anim != null)
                {
                    anim.TryPlay(animName);
                }
                // For example, Damage 50 and damageRate 2 give a 100-point shield, spread evenly
                // over fireDuration.
                float targetMaxShield = attr.Damage * weaponAttr.damageRate;
                //对队伍所有其他友方单位施加护盾值
                float targetValue = targetMaxShield;
                float tempValue = 0;
                float previousValue = 0; ;
                doTween = DOTween.To(() => tempValue, x =>
                {
                    //当游戏结束 结束护盾动画
                    if (isGameOver)
                    {
                        doTween.Complete();
                    }
                    previousValue = tempValue;
                    tempValue = x;
                    // Only the increase since the last step is sent, so listeners receive deltas
                    // that sum to the target. A targetTeam of Friend maps to Friend, and any other
                    // value maps to Enemy.
                    BattleAgent.Instance.DispatchShieldChange(targetTeam == UnitTeam.Friend ? UnitTeam.Friend : UnitTeam.Enemy, tempValue - previousValue);
                }, targetValue, fireDuration).SetEase(Ease.Linear);
            }
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        public override void StopFire()
        {
            base.StopFire();
            // The cooldown restarts when the shield cycle ends.
            lastFireTime = Time.time;
        }

        public void OnGameOver(bool isWin)
        {
            isGameOver = true;
        }
    }
}
