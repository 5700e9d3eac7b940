/*
 * Switches a unit between a robot form and a turret form on one timer, with each form using its
 * own main weapon while a third weapon fires in both. Awake maps weapons by slot: 0 is the robot
 * weapon, 1 the turret weapon and 2 the heat weapon. Each frame, UpdateTransformerDefend runs the
 * heat weapon, advances the timer and starts a form change once the current form's duration is
 * reached; otherwise it picks, keeps or drops curWeapon. OnToTurretComplete and OnToRobotComplete
 * end a change and set isTurretMode, and while isTransforming is set the unit only holds still.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    /// <summary>
    /// 变形类型
    /// 在一定的时间机器人的形态 武器发射炮弹
    /// 在一定的时间炮台形态 武器发射激光
    /// </summary>
    public partial class TransformerDefendBehavior : BaseBehavior
    {
        #region public 参数
        /// <summary>
        /// 机器人模式持续时间
        /// </summary>
        private float robotDuration = 30;

        /// <summary>
        /// 炮台模式持续时间
        /// </summary>
        public float turretDuration = 20f;
        /// <summary>
        /// 初始化位置
        /// </summary>
        public Vector3 initPosition;

        #endregion

        #region protected 属性
        /// <summary>
        /// 当前武器
        /// </summary>
        protected Weapon curWeapon;

        #endregion

        #region  private 属性
        /// <summary>
        /// 防御属性
        /// </summary>
        private DefendAttr defendAttr;

        /// <summary>
        /// 旋转模型
        /// </summary>
        private Transform rotate;

        private HeroAttr heroAttr;

        /// <summary>
        /// 是否在变形点变形
        /// </summary>
        private bool isTransforming;
        /// <summary>
        /// 是否是炮台模式
        /// </summary>
        private bool isTurretMode;
        /// <summary>
        /// 计时器
        /// </summary>
        private float time;
        /// <summary>
        /// 无状态时间
        /// </summary>
        private float idleTime;
        /// <summary>
        /// 能量机枪武器
        /// </summary>
        private Weapon heatWeapon;
        /// <summary>
        /// 炮台激光武器
        /// </summary>
        private Weapon turretWeapon;
        /// <summary>
        /// 机器人激光 炮弹或者炸药武器
        /// </summary>
        private Weapon robotWeapon;
        #endregion
        #region Unity

        /// <summary>
        /// 继承类的初始化设定
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            defendAttr = GetComponent<DefendAttr>();
            // The rotating part is looked up under the second child at Character/Rotate; OnEnable
            // resets its rotation.
            rotate = transform.GetChild(1).Find("Character/Rotate");
            robotWeapon = host.weapons[0];
            turretWeapon = host.weapons[1];
            heatWeapon = host.weapons[2];

            heroAttr = GetComponent<HeroAttr>();
        }

        /// <summary>
        /// 启用时初始化
        /// </summary>
        private void OnEnable()
        {
            anim.TryPlay(Anim.stand1);
            curWeapon = null;
            rotate.transform.localRotation = Quaternion.identity;
            time = 0;
            idleTime = 0;
            isTransforming = false;
            isTurretMode = false;

            if (Spawner.Instance.IsPvp)
            {
                // In PVP the timer starts at 22, so the first change to turret form comes after 8
                // seconds of robot form instead of 30.
                time = 22f;
            }
        }

        /// <summary>
        /// 更新变形
        /// </summary>
        private void Update()
        {
            if (Pause())
            {
                return;
            }

            if (UpdateBlackHoleTraction())
            {
                return;
            }

            if (UpdateStun())
            {
                return;
            }

            UpdateTransformerDefend();
        }
        #endregion

        #region Funtion
        /// <summary>
        /// 变形成炮台完成
        /// </summary>
        void OnToTurretComplete() 
        {
            anim.TryPlay(Anim.stand2);
            isTransforming = false;
            isTurretMode = true;
        }

        /// <summary>
        /// 变形成机器人完成
        /// </summary>
        void OnToRobotComplete() 
        {
            anim.TryPlay(Anim.stand1);
            isTransforming = false;
            isTurretMode = false;
        }

        /// <summary>
        /// 更新变形逻辑
        /// </summary>
        public bool UpdateTransformerDefend()
        {
            if (isTransforming)
            {
                // While transforming, the agent is stopped and all firing, timing and targeting is
                // skipped for the frame.
                navMeshAgent.isStopped = true;
                return true;
            }

            if (isTurretMode)
            {
                navMeshAgent.isStopped = true;
            }

            // The heat weapon runs independently of curWeapon: once firing it keeps firing, and
            // otherwise it starts only when it can fire and has aimed.
            if (heatWeapon.isFiring)
            {
                heatWeapon.Fire();
            }
            else if (heatWeapon.CanFire())
            {
                if (heatWeapon.Aim())
                {
                    heatWeapon.StartFire();
                }
            }

            // Turret form ends after turretDuration (20) seconds and robot form after
            // robotDuration (30). No change starts while buffMgr.stun is above zero, and the frame
            // returns right after ToRobot or ToTurret.
            time += Time.deltaTime;

            // 是不是变换为机器人模式
            if (isTurretMode && time >= turretDuration && buffMgr.stun <= 0)
            {
                // 变成机器人模式
                ToRobot();
                return true;
            }

            // 是不是变换为炮台模式
            if (!isTurretMode && time >= robotDuration && buffMgr.stun <= 0)
            {
                // 变成炮台模式
                ToTurret();
                return true;
            }

            if (curWeapon == null)
            {
                // Turret form only needs the turret weapon to be able to fire, while robot form
                // also needs CanUse to pass with both alert ranges.
                if (isTurretMode)
                {
                    Weapon weapon = turretWeapon;
                    if (weapon.CanFire())
                    {
                        curWeapon = weapon;
                    }
                }
                else
                {
                    Weapon weapon = robotWeapon;
                    if (weapon.CanUse(defendAttr.alertRange1, defendAttr.alertRange2))
                    {
                        curWeapon = weapon;
                    }

                    if (curWeapon == null)
                    {
                        idleTime += Time.deltaTime;
                        // After more than 5 seconds in robot form with no usable weapon, GoHome is
                        // called every frame until a weapon is chosen; idleTime resets only once
                        // curWeapon is set, or on enable.
                        if (idleTime > 5)
                        {
                            GoHome();
                        }
                    }
                }
            }
            else
            {
                idleTime = 0;
                // A weapon that is already firing is kept regardless of the checks below, so its
                // shot finishes before the weapon can be dropped.
                if (curWeapon.isFiring)
                {
                    curWeapon.Fire();
                    return true;
                }


                // Dropping curWeapon returns at once; a weapon is chosen again on a later frame.
                if (isTurretMode)
                {
                    if (!curWeapon.CanFire())
                    {
                        curWeapon = null;
                        return true;
                    }                    
                }
                else if (!curWeapon.CanUse(defendAttr.alertRange1, defendAttr.alertRange2))
                {
                    curWeapon = null;
                    return true;
                }

                if (!curWeapon.isFiring)
                {

                    if (isTurretMode)
                    {
                        if (curWeapon.Aim())
                        {
                            curWeapon.StartFire();
                        }
                    }
                    else
                    {
                        // In robot form the unit must close in and aim before firing; turret form
                        // only aims in place.
                        if (MoveToAttackPointAndAim())
                        {
                            curWeapon.StartFire();
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 返回初始位置
        /// </summary>
        protected void GoHome()
        {
            // Homing is skipped while a black hole holds the unit, so the agent gets no
            // destination then.
            if (buffMgr.blackholeSource != null)
            {
                return;
            }

            navMeshAgent.isStopped = false;
            Vector3 home = initPosition;
            navMeshAgent.destination = home;
            // The run animation plays only when the squared speed exceeds 0.02, roughly 0.14 units
            // per second.
            string animName = navMeshAgent.velocity.sqrMagnitude > 0.02 ? Anim.run : Anim.stand1;
            anim.TryPlay(animName);
        }

        /// <summary>
        /// 移动到攻击点并瞄准
        /// </summary>
        protected bool MoveToAttackPointAndAim()
        {
            if (buffMgr.blackholeSource != null)
            {
                return false;
            }

            Weapon weapon = curWeapon;
            if (weapon.isFiring)
            {
                return true;
            }

            // Returns true only when the weapon is already firing, or when CheckTarget passes and
            // Aim succeeds, after which the unit stops. If CheckTarget fails, the unit runs toward
            // curWeapon.target instead.
            if (weapon.CheckTarget())
            {
                if (weapon.Aim())
                {
                    navMeshAgent.isStopped = true;
                    navMeshAgent.velocity = Vector3.zero;
                    anim.TryPlay(Anim.stand1);
                    return true;
                }
            }
            else
            {
                // 目标不在射程内，向目标移动
                navMeshAgent.isStopped = false;
                navMeshAgent.destination = curWeapon.target.unit.transform.position;
                anim.TryPlay(Anim.run);
            }

            return false;
        }
        #endregion
    }
}
