/*
 * Shows status-effect visuals on a unit. Each Show method lazily spawns a SpawnBuff named by an
 * effect prefix plus size under this transform and activates it. Timed effects also get an expiry
 * time in showTimes and switch the component on. Update only runs while the component is enabled:
 * it hides expired effects and turns the component off when nothing timed or blessed remains.
 * Turning off fires OnDisable, which calls DisableEffect to despawn every effect and clear the
 * timers. The three blessings have no timer and last until DisableEffect. Mushroom is separate and
 * plays a stepped scale animation on the transform.
 */
using Animancer;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Battle
{
    /// <summary>
    /// Only one UnitView per object, so the Show calls and Update act on a single set of effects.
    /// </summary>
    [DisallowMultipleComponent]
    public class UnitView : MonoBehaviour
    {
        /// <summary>
        /// Appended to every effect name to pick a size variant; for example, ShowHeal with size
        /// "big" spawns "cure_big".
        /// </summary>
        public string size;
        public SpawnBuff attackGo;
        public SpawnBuff shieldGo;
        public SpawnBuff healGo;
        public SpawnBuff xiXueGo;
        public SpawnBuff poisonGo;
        public SpawnBuff fireGo;
        public SpawnBuff reboundGo;
        public SpawnBuff defenseGo;
        public SpawnBuff attackBlessGo;
        public SpawnBuff hpBlessGo;
        public SpawnBuff assistBlessGo;
        public SpawnBuff invincibleGo;
        public SpawnBuff inspireGo;
        private List<Renderer> renerers;
        /// <summary>
        /// Shader property IDs are computed once here so property lookups by int skip hashing the
        /// name each time.
        /// </summary>
        public static readonly int _Color = Shader.PropertyToID("_Color");
        public static readonly int _MainTex = Shader.PropertyToID("_MainTex");

        /// <summary>
        /// Unity calls Reset when the component is added in the editor; starting disabled keeps
        /// Update idle until an effect is shown.
        /// </summary>
        public void Reset() {
            enabled = false;
        }

        /// <summary>
        /// Any disable, including the one Update does by itself, despawns all effects through
        /// DisableEffect.
        /// </summary>
        void OnDisable()
        {
            DisableEffect();
        }

        /// <summary>
        /// Each field is nulled after despawn so the next Show call spawns a fresh effect rather
        /// than reusing a returned one.
        /// </summary>
        public void DisableEffect()
        {
            attackGo?.Despawn(); attackGo = null;
            healGo?.Despawn(); healGo = null;
            shieldGo?.Despawn(); shieldGo = null;
            xiXueGo?.Despawn(); xiXueGo = null;
            poisonGo?.Despawn(); poisonGo = null;
            fireGo?.Despawn(); fireGo = null;
            reboundGo?.Despawn(); reboundGo = null;
            defenseGo?.Despawn(); defenseGo = null;
            attackBlessGo?.Despawn(); attackBlessGo = null;
            hpBlessGo?.Despawn(); hpBlessGo = null;
            assistBlessGo?.Despawn(); assistBlessGo = null;
            invincibleGo?.Despawn(); invincibleGo = null;
            inspireGo?.Despawn(); inspireGo = null;
            showTimes.Clear();
            enabled = false;
        }

        /// <summary>
        /// A repeat call reuses the spawned effect and moves its expiry to now + 1.5 s; the time is
        /// reset, not added, so two calls 1 s apart end 2.5 s after the first.
        /// </summary>
        public void ShowXiXue() {
            if (xiXueGo == null) {
                xiXueGo = new SpawnBuff();
                xiXueGo.Spawn("draw_"+size, transform);
            }
            xiXueGo.SetActive(true);
            showTimes[xiXueGo] = Time.time+1.5f;
            enabled = true;
        }

        public void ShowRebound() {
            if (reboundGo == null) {
                reboundGo = new SpawnBuff();
                reboundGo.Spawn("bounce_" + size, transform);
            }
            reboundGo.SetActive(true);
            showTimes[reboundGo] = Time.time + 1.5f;
            enabled = true;
        }

        public void ShowDefense() {
            if (defenseGo == null) {
                defenseGo = new SpawnBuff();
                defenseGo.Spawn("bra_" + size, transform);
            }
            defenseGo.SetActive(true);
            showTimes[defenseGo] = Time.time + 1.5f;
            enabled = true;
        }

        public void ShowHeal() {
            if (healGo == null) {
                healGo = new SpawnBuff();
                healGo.Spawn("cure_" + size, transform);
            }
            healGo.SetActive(true);
            showTimes[healGo] = Time.time + 1.5f;
            enabled = true;
        }

        /// <summary>
        /// Poison stays 2 s after the latest call, against 1.5 s for the shorter effects.
        /// </summary>
        public void ShowPoison() {
            if (poisonGo == null) {
                poisonGo = new SpawnBuff();
                poisonGo.Spawn("poisoning_" + size, transform);
            }
            poisonGo.SetActive(true);
            showTimes[poisonGo] = Time.time + 2f;
            enabled = true;
        }

        /// <summary>
        /// Burning lingers longest, 5 s after the latest call.
        /// </summary>
        public void ShowBurning() {
            if (fireGo == null) {
                fireGo = new SpawnBuff();
                fireGo.Spawn("onfire_" + size, transform);
            }
            fireGo.SetActive(true);
            showTimes[fireGo] = Time.time + 5f;
            enabled = true;
        }

        /// <summary>
        /// Blessings set no timer and do not enable the component, so they stay visible until
        /// DisableEffect despawns them.
        /// </summary>
        public void ShowAttackBless() {
            if (attackBlessGo == null) {
                attackBlessGo = new SpawnBuff();
                attackBlessGo.Spawn("bless_tough_" + size, transform);
            }
            attackBlessGo.SetActive(true);
        }
        public void ShowHpBless() {
            if (hpBlessGo == null) {
                hpBlessGo = new SpawnBuff();
                hpBlessGo.Spawn("bless_life_" + size, transform);
            }
            hpBlessGo.SetActive(true);
        }
        public void ShowAssistBless() {
            if (assistBlessGo == null) {
                assistBlessGo = new SpawnBuff();
                assistBlessGo.Spawn("bless_auxiliary_" + size, transform);
            }
            assistBlessGo.SetActive(true);
        }
        /// <summary>
        /// Lasts t seconds from now; a t of zero or less is hidden on the next Update.
        /// </summary>
        public void ShowInvincible(float t) {
            if (invincibleGo == null) {
                invincibleGo = new SpawnBuff();
                invincibleGo.Spawn("Invincible_" + size, transform);
            }
            invincibleGo.SetActive(true);
            showTimes[invincibleGo] = Time.time + t;
            enabled = true;
        }

        public void ShowInspire(float t) {
            if (inspireGo == null) {
                inspireGo = new SpawnBuff();
                inspireGo.Spawn("inspire_" + size, transform);
            }
            inspireGo.SetActive(true);
            showTimes[inspireGo] = Time.time + t;
            enabled = true;
        }

        /// <summary>
        /// Maps each shown timed effect to the Time.time after which Update hides it.
        /// </summary>
        Dictionary<SpawnBuff, float> showTimes = new Dictionary<SpawnBuff, float>();
        
        void Update()
        {
            var t = Time.time;
            // The keys are copied first because removing from the dictionary while enumerating its
            // key collection would throw.
            foreach(var go in showTimes.Keys.ToArray())
            {
                var st = showTimes[go];
                // Strictly later than the expiry, so an effect survives the frame whose time
                // equals it.
                if (t > st)
                {
                    // Expired effects are only hidden, not despawned, so a later Show call
                    // reactivates the same object.
                    go.SetActive(false);
                    showTimes.Remove(go);
                }
            }
            // Turning off despawns every effect, so it waits while an untimed blessing is up.
            if (showTimes.Count == 0 && attackBlessGo == null && hpBlessGo == null && assistBlessGo == null)
            {
                enabled = false;
            }
        }

        /// <summary>
        /// Queues 22 scale steps of 0.1 s each, 2.2 s in all. With isMushroom true the scale
        /// wobbles up from 1 through 1.1 and 1.3 to end at 1.5. With false the same steps run in
        /// reverse, from 1.5 back down to 1.
        /// </summary>
        public void Mushroom(bool isMushroom)
        {
            var tweener1 = transform.DOScale(1, 0.1f);
            var tweener2 = transform.DOScale(1.1f, 0.1f);
            var tweener3 = transform.DOScale(1f, 0.1f);
            var tweener4 = transform.DOScale(1.1f, 0.1f);
            var tweener5 = transform.DOScale(1f, 0.1f);
            var tweener6 = transform.DOScale(1.1f, 0.1f);
            var tweener7 = transform.DOScale(1f, 0.1f);
            var tweener8 = transform.DOScale(1.1f, 0.1f);
            var tweener9 = transform.DOScale(1.3f, 0.1f);
            var tweener10 = transform.DOScale(1.1f, 0.1f);
            var tweener11 = transform.DOScale(1.3f, 0.1f);
            var tweener12 = transform.DOScale(1.1f, 0.1f);
            var tweener13 = transform.DOScale(1.3f, 0.1f);
            var tweener14 = transform.DOScale(1.1f, 0.1f);
            var tweener15 = transform.DOScale(1.3f, 0.1f);
            var tweener16 = transform.DOScale(1.5f, 0.1f);
            var tweener17 = transform.DOScale(1.3f, 0.1f);
            var tweener18 = transform.DOScale(1.5f, 0.1f);
            var tweener19 = transform.DOScale(1.3f, 0.1f);
            var tweener20 = transform.DOScale(1.5f, 0.1f);
            var tweener21 = transform.DOScale(1.3f, 0.1f);
            var tweener22 = transform.DOScale(1.5f, 0.1f);


            List < Tweener > tweenerList = new List<Tweener>();
            tweenerList.Add(tweener1);
            tweenerList.Add(tweener2);
            tweenerList.Add(tweener3);
            tweenerList.Add(tweener4);
            tweenerList.Add(tweener5);
            tweenerList.Add(tweener6);
            tweenerList.Add(tweener7);
            tweenerList.Add(tweener8);
            tweenerList.Add(tweener9);
            tweenerList.Add(tweener10);
            tweenerList.Add(tweener11);
            tweenerList.Add(tweener12);
            tweenerList.Add(tweener13);
            tweenerList.Add(tweener14);
            tweenerList.Add(tweener15);
            tweenerList.Add(tweener16);
            tweenerList.Add(tweener17);
            tweenerList.Add(tweener18);
            tweenerList.Add(tweener19);
            tweenerList.Add(tweener20);
            tweenerList.Add(tweener21);
            tweenerList.Add(tweener22);
            var sequence = DOTween.Sequence();
            if (isMushroom == false)
            {
                // Reversing the list before it is appended is what turns the grow animation into
                // the shrink animation.
                tweenerList.Reverse();
            }

            for (int i = 0; i < tweenerList.Count; i++)
            {
                sequence.Append(tweenerList[i]);
            }
        }
    }
}
