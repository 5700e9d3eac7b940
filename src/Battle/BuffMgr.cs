/*
 * Keeps the buffs on one unit and decides how a new buff combines with existing ones. AddBuff
 * filters immunities, then refreshes, replaces or stacks a matching buff by type, or creates a new
 * Buff and starts a coroutine that removes it after its duration; RemoveBuff ends one early. The
 * manager also holds the stun and invincible counters and the blackhole source that Buff closures
 * change, swaps unit materials for effects, and clears everything in OnDisable so a reused object
 * starts without buffs.
 */
using System.Collections;
using System.Collections.Generic;
using DrareRia;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Playables;

namespace Battle
{
    public class BuffMgr : MonoBehaviour
    {
        /// <summary>
        /// Removal always takes a buff out of this list before calling its Destroy.
        /// </summary>
        private List<Buff> buffs = new List<Buff>();//身上的buff
        /// <summary>
        /// Built on the first ReplaceMat call: maps each swappable renderer to its original
        /// material.
        /// </summary>
        private Dictionary<Renderer, Material> renderers;
        public int invincible;//无敌buff
        public int stun;//眩晕
        public UnitId blackholeSource;//黑洞来源
        public UnitView unitView;

        public Unit host;

        private IEnumerator RemoveBuff(float time, Buff buff)
        {
            // A buff already dead when the coroutine starts is left alone.
            if (buff.isDead)
            {
                yield break;
            }
            yield return new WaitForSeconds(time);
            buffs.Remove(buff);
            buff.Destroy();
        }

        public void RemoveBuff(Buff buff)
        {
            if (buff.isDead)
            {
                return;
            }
            // Stops the timed removal so it cannot fire later; the isDead check above makes
            // repeated calls do nothing.
            StopCoroutine(buff.endCoroutine);
            buffs.Remove(buff);
            buff.Destroy();
        }

        public bool HasBuff(BuffType buffType)
        {
            // Returns on the first buff of that type; GetBuff returns that same first match, or
            // null.
            foreach (var buff in buffs)
            {
                if (buff.buffArgs.type == buffType)
                {
                    return true;
                }
            }
            return false;
        }
        public Buff GetBuff(BuffType buffType)
        {
            foreach (var buff in buffs)
            {
                if (buff.buffArgs.type == buffType)
                {
                    return buff;
                }
            }
            return null;
        }

        public void ReplaceMat(string matName)
        {
            if (renderers == null)
            {
                renderers = new Dictionary<Renderer, Material>();
                // Only renderers using a Mobile/Diffuse or Standard shader are swapped, minus two
                // named materials, and this set is fixed after the first call.
                foreach (var renderer in GetComponentsInChildren<Renderer>())
                {
                    var shaderName = renderer.sharedMaterial.shader.name;
                    var materialName = renderer.sharedMaterial.name;
                    if (shaderName == "Mobile/Diffuse" || shaderName == "Standard")
                    {
                        if (materialName != "nwfz" && materialName != "niuqu2")
                        {
                            // renderer.material gives the renderer its own material instance, kept
                            // as the original to restore.
                            renderers.Add(renderer, renderer.material);
                        }
                    }
                }
            }
            foreach (var keyValuePair in renderers)
            {
                keyValuePair.Key.material = MaterialFinder.Instance.Find(matName);
                // Copies each original main texture onto the replacement so the unit keeps its own
                // texture under the new material.
                keyValuePair.Key.material.SetTexture(UnitView._MainTex, keyValuePair.Value.GetTexture(UnitView._MainTex));
            }
        }

        public void ResetMat()
        {
            if (renderers == null)
            {
                return;
            }
            foreach (var keyValuePair in renderers)
            {
                keyValuePair.Key.material = keyValuePair.Value;
            }
        }

        private void Awake()
        {
            host = GetComponent<Unit>();
            unitView = gameObject.RequireComponent<UnitView>();
        }

        private void OnDisable()
        {
            // Walks backward because RemoveBuff takes buffs out of the list; each buff runs its
            // OnDestroy to undo its effects.
            for (int i = buffs.Count - 1; i >= 0; i--)
            {
                RemoveBuff(buffs[i]);
            }
            StopAllCoroutines();
            buffs.ForEach(b => b.isDead = true);
            buffs.Clear();
            // Counters, scale and materials are reset so a pooled unit starts fresh.
            stun = 0;
            invincible = 0;
            blackholeSource = null;
            transform.localScale = Vector3.one;
            ResetMat();
        }

        private bool IsSameCaster(UnitId caster1, UnitId caster2)
        {
            // A missing caster never matches, so casterless poison or burning always creates a new
            // buff.
            if (caster1 == null || caster2 == null)
            {
                return false;
            }
            var attr1 = caster1.unit.GetComponent<Attr>();
            var attr2 = caster2.unit.GetComponent<Attr>();
            // Casters match by unit type and id, so two separate units of the same kind count as
            // one caster.
            return attr1.unitType == attr2.unitType && attr1.id == attr2.id;
        }

        public Buff AddBuff(BuffArgs buffArgs, UnitId caster = null, bool isAura = false)
        {
            // An inactive unit gets no buff and null is returned, since coroutines cannot start on
            // an inactive object.
            if (!gameObject.activeInHierarchy)
            {
                return null;
            }

            if (Util.HasTag(host.unitTag, UnitTag.Invincible))
            {
                if (buffArgs.type == BuffType.Blackhole)
                {
                    return null;
                }
            }

            // Tag.Boss (身上有Boss标签的敌人(中Boss和大Boss))免疫朝他释放的眩晕技能（死亡之手)
            if (Util.HasTag(host.unitTag, UnitTag.Boss))
            {
                if (buffArgs.type == BuffType.Stun)
                {
                    return null;
                }
            }

            // The branches are exclusive: an aura buff never goes through the replace, stack or
            // refresh rules below.
            if (isAura)
            {
                //检查同一施法者的同类buff是否存在
                for (int i = buffs.Count - 1; i >= 0; i--)
                {
                    Buff buff = buffs[i];
                    // Aura buffs match the caster by reference and only get their end pushed out
                    // by the new duration.
                    if (buff.buffArgs.type == buffArgs.type && buff.caster == caster)
                    {
                        StopCoroutine(buff.endCoroutine);
                        buff.endCoroutine = StartCoroutine(RemoveBuff(buffArgs.duration, buff));
                        return buff;
                    }
                }
            }

            //黑洞是单体控制技，覆盖老的Buff
            else if (buffArgs.type == BuffType.Blackhole ||
                buffArgs.type == BuffType.Hide ||
                buffArgs.type == BuffType.Hero7Hide ||
                buffArgs.type == BuffType.Anger ||
                buffArgs.type == BuffType.Hero8Shield
               )
            {
                // These types allow one buff at a time: every existing one is ended here, then a
                // new one is created below.
                for (int i = buffs.Count - 1; i >= 0; i--)
                {
                    Buff buff = buffs[i];
                    if (buff.buffArgs.type == buffArgs.type)
                    {
                        RemoveBuff(buff);
                    }
                }
            }

            //中毒可叠加
            else if (buffArgs.type == BuffType.Poison)
            {
                for (int i = buffs.Count - 1; i >= 0; i--)
                {
                    Buff buff = buffs[i];
                    if (buff.buffArgs.type == buffArgs.type && IsSameCaster(buff.caster, caster))
                    {
                        // Stacks until maxStack, e.g. with maxStack 3 it stays at 3, yet each new
                        // hit still restarts the timer.
                        if (buff.stack < buff.buffArgs.maxStack)
                        {
                            buff.Stack();
                        }
                        StopCoroutine(buff.endCoroutine);
                        buff.endCoroutine = StartCoroutine(RemoveBuff(buffArgs.duration, buff));
                        return buff;
                    }
                }
            }

            //燃烧刷新时间
            else if (buffArgs.type == BuffType.Burning)
            {
                for (int i = buffs.Count - 1; i >= 0; i--)
                {
                    Buff buff = buffs[i];
                    if (buff.buffArgs.type == buffArgs.type && IsSameCaster(buff.caster, caster))
                    {
                        StopCoroutine(buff.endCoroutine);
                        buff.endCoroutine = StartCoroutine(RemoveBuff(buffArgs.duration, buff));
                        return buff;
                    }
                }
            }

            Buff newBuff = new Buff();
            newBuff.Init(this, buffArgs, caster);
            buffs.Add(newBuff);
            float duration = buffArgs.duration;
            if (buffArgs.type == BuffType.Stun)
            {
                var attr = host.GetComponent<Attr>();
                // Stun is shortened by resistancePercent, e.g. 3 seconds with 0.25 lasts 2.25
                // seconds.
                duration *= (1 - attr.resistancePercent);
            }
            newBuff.endCoroutine = StartCoroutine(RemoveBuff(duration, newBuff));
            // endTime is set only here, so refreshed buffs keep the end time from when they were
            // created.
            newBuff.endTime = Time.time + duration;
            return newBuff;
        }
    }
}
