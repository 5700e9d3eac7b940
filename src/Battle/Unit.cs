/*
 * Defines battle units and a separate identity handle for them. Unit gathers its child weapons in
 * Awake, wires each one to itself and the shared Attr, and keeps the normal-attack ones in
 * passiveWeapons. It exposes death and shield-break events that callers raise through the Dispatch
 * methods. UnitId lets a holder test whether the unit it refers to is still in the same life,
 * since giving a unit a new UnitId makes every older handle report dead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class UnitId
    {
        public long uid;
        bool isDead;
        public Unit unit;
        /// <summary>
        /// True when marked dead or when the unit has since been given a different UnitId; unit
        /// must be set before this is read.
        /// </summary>
        public bool IsDead
        {
            get
            {
                if (isDead) return true;
                if (unit.UnitId != this) return true;
                return false;
            }

            set => isDead = value;
        }
    }

    public class Unit : MonoBehaviour
    {
        public UnitTag unitTag;
        public UnitTeam unitTeam;

        public UnitTeam OppositionTeam
        {
            get
            {
                // Any team other than Enemy is treated as opposing Enemy.
                return unitTeam == UnitTeam.Enemy ? UnitTeam.Friend : UnitTeam.Enemy;
            }
        }

        public Weapon[] weapons;
      
        public event Action<Unit> OnDeadEvent;
        public event Action OnShieldBroken;
        [NonSerialized]
        public List<Weapon> passiveWeapons;
        UnitId unitId;
        /// <summary>
        /// Created lazily on first read and bound to this unit.
        /// </summary>
        public UnitId UnitId
        {
            set => unitId = value;

            get
            {
                if (unitId == null)
                {
                    unitId = new UnitId
                    {
                        unit = this
                    };
                }

                return unitId;
            }
        }

        BoxCollider bc;
        /// <summary>
        /// Boss units return a point inside the collider's world bounds chosen by the seed, so the
        /// same seed gives the same point; this reseeds Unity's shared random generator. Other
        /// units use the collider centre in world space, or the transform position when there is no
        /// collider.
        /// </summary>
        public Vector3 GetPosition(int seed)
        {
            if (bc != null)
            {
                if (Util.HasTag(unitTag,UnitTag.Boss))
                {
                    var bs = bc.bounds;
                    UnityEngine.Random.InitState(seed);
                    return new Vector3(UnityEngine.Random.Range(bs.min.x, bs.max.x), 
                        UnityEngine.Random.Range(bs.min.y, bs.max.y), 
                        UnityEngine.Random.Range(bs.min.z, bs.max.z)
                    );
                }
                else
                    return transform.TransformPoint(bc.center);
            }
            else
                return transform.position;
        }
        void Awake()
        {
            bc = GetComponent<BoxCollider>();
            // Weapons anywhere in the children get this unit as host and share one Attr, which is
            // added if missing.
            weapons = GetComponentsInChildren<Weapon>();
            var attr = gameObject.RequireComponent<Attr>();
            passiveWeapons = new List<Weapon>();
            foreach (var weapon in weapons)
            {
                weapon.host = this;
                weapon.attr = attr;
                if (weapon.triggerType == WeaponTriggerType.NormalAttack)
                {
                    passiveWeapons.Add(weapon);
                }
            }
        }

        /// <summary>
        /// These events fire only when callers invoke the Dispatch methods, and only for subscribed
        /// handlers.
        /// </summary>
        public void DispatchDead()
        {
            OnDeadEvent?.Invoke(this);
        }

        public void DispatchShieldBroken()
        {
            OnShieldBroken?.Invoke();
        }
    }
}
