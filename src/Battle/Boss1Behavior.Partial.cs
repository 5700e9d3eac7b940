using UnityEngine;

namespace Battle{

    public partial class Boss1Behavior
    {
        /// <summary>
        /// One skill at a time: a skill whose cd has passed since its last start plays its clip,
        /// lands (DoSkill) keyTime later and ends after duration; OnSkillEnd returns to stand.
        /// </summary>
        public bool UpdateBoss1()
        {
            foreach (var skill in skills)
            {
                if (skill.doingSkill)
                {
                    if (!skill.done && Time.time - skill.lastTime >= skill.keyTime)
                    {
                        DoSkill(skill);
                    }
                    if (Time.time - skill.lastTime >= skill.duration)
                    {
                        skill.doingSkill = false;
                    }
                    return true;
                }
            }

            foreach (var skill in skills)
            {
                if (Time.time - skill.lastTime >= skill.cd)
                {
                    skill.doingSkill = true;
                    skill.done = false;
                    skill.lastTime = Time.time;
                    anim.TryPlay(skill.anim);
                    return true;
                }
            }
            return false;
        }
    }
}
