/*
 * Defines the first boss's two timed skills and what each one does. Each frame that is not paused,
 * taken by black hole traction or stunned goes to UpdateBoss1. DoSkill applies a skill's effect
 * and marks the skill done.
 */
using Animancer;
using System.Collections.Generic;
using UnityEngine;

namespace Battle{

    public partial class Boss1Behavior:BaseBehavior
    {
        public class Skill
        {
            public float cd;
            public float lastTime;

            public float duration;
            public float keyTime;

            public bool doingSkill;
            public bool done;

            public string type;
            public string anim;
        }
        List<Skill> skills = new List<Skill>()
        {
            new Skill(){type="skill1",anim="skill1",cd=30,duration=6,keyTime=2},
            new Skill(){type="skill2",anim="skill2",cd=70,duration=6,keyTime=0.1f},
        };
        void OnEnable()
        {
            Util.UnsetTag(ref host.unitTag, UnitTag.Invisible);

            foreach (var skill in skills)
            {
                skill.doingSkill = false;
                // On each enable, every skill's lastTime is set to the enable moment and its
                // in-progress and done flags are cleared, so a reused boss starts fresh.
                skill.lastTime = Time.time;
                skill.done = false;
            }
        }
        void DoSkill(Skill skill)
        {
            skill.done = true;
            if (skill.type == "skill1")
            {
                // Walking friends backward keeps the loop valid if a damaged unit leaves the list
                // during the pass. Invisible units and units with a ForceField are spared.
                for (int i = UnitMgr.Instance.friends.Count - 1; i >= 0; i--)
                {
                    var unit = UnitMgr.Instance.friends[i];
                    if (!Util.HasTag(unit.unitTag, UnitTag.Invisible) && !unit.TryGetComponent<ForceField>(out _))
                        BattleAgent.Instance.DamageTarget(host.UnitId, unit.UnitId, attr.damage * 1);

                }
            }
            else
            {
                // skill2 spawns fog that despawns after the skill's duration (6 seconds) and gives
                // the boss a Hide buff for the same time.
                EzPool.TrySpawn("densefog1", transform.position, o =>
                {
                    o.GetComponent<AutoDespawn>().Time = skill.duration;
                }, true);
                buffMgr.AddBuff(new BuffArgs
                {
                    duration = skill.duration,
                    type = BuffType.Hide,
                }, host.UnitId);
            }
        }
        void Update()
        {
            if (isPause)
                return;
            if (UpdateBlackHoleTraction())
                return;
            if (UpdateStun())
                return;
            UpdateBoss1();
        }

        private void OnSkillEnd()
        {
            anim.TryPlay("stand");
        }
    }
}
