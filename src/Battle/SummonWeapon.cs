/*
 * Weapon that spawns pooled copies of a model as units on the host's side instead of shooting.
 * Targeting is bypassed: both Aim overloads return true, and CanUse only asks CanFire, which
 * checks the spawner mode and fire timing. StartFire clears the summoned flag, Fire calls Summon
 * once the action frame time is reached, and the window ends after fireDuration. AutoDie is a
 * coroutine that removes a unit after a delay if it is still alive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Animancer;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class SummonWeapon : Weapon
    {
        public string summonModel;

        protected bool summoned;

        public override bool Aim()
        {
            return true;
        }

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        public override bool CanUse(float alertRange1, float alertRange2)
        {
            return this.CanFire();
        }

        public override bool CanFire()
        {
            return Spawner.Instance.IsNotEditMode() && this.IsStateValid();
        }

        public override void StartFire()
        {
            base.StartFire();
            this.summoned = false;
        }

        protected virtual void Summon()
        {
            var summonWeaponAttr = this.weaponAttr as SummonWeaponAttr;
            var hostAttr = host.GetComponent<Attr>();

            var perAngle = 60 * Mathf.Deg2Rad;

            for (int i = 0; i < summonWeaponAttr.summonCount; ++i)
            {
                // The spawn callback gives each unit the host's team and tags, initialises its
                // Attr from the host's and the weapon's attributes, and registers it with UnitMgr
                // in the list for its side; summonCount spawns are requested per use.
                EzPool.TrySpawn(summonModel, gameObject.transform.position, (go) =>
                {
                    var unit = go.RequireComponent<Unit>();
                    unit.unitTeam = host.unitTeam;
                    unit.unitTag = host.unitTag;
                    UtilBattle.InitAttr(go.RequireComponent<Attr>(), hostAttr, summonWeaponAttr);
                    if (host.unitTeam == UnitTeam.Enemy)
                    {
                        UnitMgr.Instance.AddEnemy(go);
                    }
                    else
                    {
                        UnitMgr.Instance.AddFriend(go);
                    }
                }, true);
            }

            this.lastFireTime = Time.time;
            // Setting lastFireTime to -999 lets the next cooldown check pass, so a combo gives an
            // immediate extra use, and hitCombo prevents two combos in a row. With comboRate 0.25,
            // rolls from 0 to 24 out of 0..99 trigger one.
            if (this.attr.comboRate > 0 && this.isNormalAttack)
            {
                var ran = UnityEngine.Random.Range(0, 100);
                if (!this.attr.hitCombo && ran < this.attr.comboRate * 100)
                {
                    this.lastFireTime = -999;
                    this.attr.hitCombo = true;
                }
                else
                {
                    this.attr.hitCombo = false;
                }
            }
            // Marking summoned stops later Fire calls in the same window from spawning again.
            this.summoned = true;
        }

        protected IEnumerator AutoDie(UnitId unitId, float duration)
        {
            yield return new WaitForSeconds(duration);
            // Units that died during the wait are left alone; live ones are removed from the list
            // for their team, with true passed to the remove call.
            if (!unitId.IsDead)
            {
                if (unitId.unit.unitTeam == UnitTeam.Enemy)
                {
                    UnitMgr.Instance.RemoveEnemy(unitId.unit.gameObject, true);
                }
                else
                {
                    UnitMgr.Instance.RemoveFriend(unitId.unit.gameObject, true);
                }
            }
        }

        public override void Fire()
        {
            // Summon runs once fireActionTime has passed since StartFire, and at most once per
            // window.
            if (Time.time - lastStartFireTime >= fireActionTime && !summoned)
            {
                this.Summon();
            }

            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }
    }
}
