/*
 * A pooled brick shows a number and is tinted by that value; ball hits and lasers lower the
 * number, and at zero or below it is handed back to the manager with a burst, a sound and a camera
 * shake. Set must run first, because it looks up the text and material that every later call
 * writes to. Each hit adds score, retints the brick and plays a short metallic flash driven by
 * m_animCurve in Update. A per-brick timer keeps hit sounds at least m_audioInterval apart.
 */
using DG.Tweening;
using System;
using UnityEngine;
using Battle;

namespace BattleBrick
{
    public class Brick : MonoBehaviour
    {
        /// <summary>
        /// Anchor colours for the seven number bands in GetBrickColor; each band starts from one
        /// anchor and shifts a single channel by 5/255 per point.
        /// </summary>
        public static Color BaseColor1 = new Color(0.78431374f, 0f, 0.5882353f);
        public static Color BaseColor2 = new Color(0.78431374f, 0f, 0.78431374f);
        public static Color BaseColor3 = new Color(0f, 0f, 0.78431374f);
        private static Color BaseColor4 = new Color(0f, 0.78431374f, 0.78431374f);
        private static Color BaseColor5 = new Color(0f, 0.78431374f, 0f);
        private static Color BaseColor6 = new Color(0.78431374f, 0.78431374f, 0f);
        private static Color BaseColor7 = new Color(0.78431374f, 0f, 0f);
        private int startNum = 255;

        /// <summary>
        /// 声音间隔。
        /// </summary>
        private float m_audioInterval = 0.1f;

        public int m_index;
        internal TextMesh m_textNum;
        public int m_num;
        public int m_XIndex;
        public int m_YIndex;
        public int m_type;
        internal Material material;
        private Color startColor;
        private bool m_dead;
        public AnimationCurve m_animCurve;

        /// <summary>
        /// 音を再生できるかどうか。
        /// 再生間隔を空けて音が重なりすぎないようにします。
        /// </summary>
        private bool m_canPlayAudio;
        /// <summary>
        /// Seconds left before another hit sound may play; Update counts it down from
        /// m_audioInterval.
        /// </summary>
        private float m_audioTimeTemp;

        /// <summary>
        /// ブリックが攻撃を受けたかどうか
        /// </summary>
        private bool m_isPlayHitEffect;

        /// <summary>
        /// ブリックが攻撃を受けた累積時間
        /// </summary>
        private float m_playHitEffectTime;

        /// <summary>
        /// Resets a pooled brick for reuse, so every per-life field is overwritten here rather than
        /// relying on its previous state.
        /// </summary>
        public void Set(int num, int xIndex, int yIndex, int type)
        {
            m_canPlayAudio = true;
            m_textNum = transform.GetChild(0).GetComponent<TextMesh>();
            m_dead = false;
            this.m_type = type;
            this.m_num = num;
            this.m_XIndex = xIndex;
            this.m_YIndex = yIndex;
            // Row-major index with a 1-based row: for x = 3 and y = 2 it is 3 + Width.
            m_index = m_XIndex + (m_YIndex - 1) * BattleBrickMgr.Width;
            RefreshNum();
            // Types 2 and up tint the renderer on the second child instead of the root.
            if (this.m_type >= 2)
            {
                this.material = transform.GetChild(1).GetComponent<MeshRenderer>().material;
            }
            else
            {
                this.material = GetComponent<MeshRenderer>().material;
            }
            // Reading .material gives each renderer its own material instance, so tinting one
            // brick leaves the others of its type unchanged.
            this.material.color = GetBrickColor(this.m_num);
            this.material.SetFloat("_Metallic", 0f);
        }

        public void MoveDown(int yOffset)
        {
            this.m_YIndex += yOffset;
            // Recomputes the index for the new row before tweening to the matching cell over 0.5
            // s.
            m_index = (m_YIndex - 1) * BattleBrickMgr.Width + m_XIndex;
            Vector3 pos = BattleBrickMgr.Instance.m_brickGrid.GetPos(m_XIndex, m_YIndex);
            transform.DOMove(pos, 0.5f, false);
        }

        /// <summary>
        /// Applies a signed change: negative for damage. Score grows by its absolute size even when
        /// the hit goes past zero.
        /// </summary>
        public void ChgNum(int chgNum)
        {
            this.m_num += chgNum;
            BattleBrickMgr.Instance.AddScore(Math.Abs(chgNum));
            RefreshNum();
            this.material.color = GetBrickColor(this.m_num);
            // The colour is set before this check, so a brick at zero or below is retinted once
            // before it is disposed.
            if (this.m_num <= 0)
            {
                this.m_isPlayHitEffect = false;
                this.material.SetFloat("_Metallic", 0f);
                this.m_dead = true;
                // m_dead is set before disposal so that collisions arriving afterwards are ignored
                // by OnCollisionEnter2D.
                BattleBrickMgr.Instance.DisposeBrick(this);

                PlayDeadEffect();
            }
            else
            {
                PlayHitEffect();
            }
        }

        private void ChgMeTallic()
        {
        }

        /// <summary>
        /// Resets the brick, returns it to the cache and drops it from the grid's list; the burst
        /// is optional, so grid teardown can skip it.
        /// </summary>
        public void BackToDispose(bool bombEffect)
        {
            this.m_isPlayHitEffect = false;
            this.material.SetFloat("_Metallic", 0f);
            this.m_num = 0;
            BattleBrickCache.Instance.Cache(base.gameObject);
            BattleBrickMgr.Instance.m_brickGrid.RemoverBrick(this);
            if (bombEffect)
            {
                GameObject obj = BattleBrickCache.Instance.Get("BrickBurst");
                obj.transform.SetParent(BattleBrickMgr.Instance.transform);
                obj.transform.position = base.transform.position;
            }
        }

        public void OneKill()
        {
            this.m_isPlayHitEffect = false;
            this.material.SetFloat("_Metallic", 0f);
            this.m_dead = true;
            // Scores the remaining value before zeroing it, so a full kill is worth exactly what
            // was left on the brick.
            BattleBrickMgr.Instance.AddScore(this.m_num);
            this.m_num = 0;
            RefreshNum();

            BattleBrickMgr.Instance.DisposeBrick(this);
            PlayDeadEffect();
        }

        private void RefreshNum()
        {
            this.m_textNum.text = this.m_num.ToString();
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            // Stops a brick that is already dying from taking further damage or scoring twice.
            if (this.m_dead)
            {
                return;
            }

            BattleBrickBall ball = collision.collider.gameObject.GetComponent<BattleBrickBall>();
            // A colourful ball destroys the brick at once. A red one deals double Attack.
            if (ball.m_ballType == BallType.Colorful)
            {
                OneKill();
                return;
            }
            if (ball.m_ballType == BallType.Red)
            {
                this.ChgNum(-BattleBrickMgr.Instance.Attack * 2);
                return;
            }

            ChgNum(-BattleBrickMgr.Instance.Attack);
        }
        
        /// <summary>
        /// Maps a value to a colour through seven bands. For example, 30 falls in the second band,
        /// so red drops by 5 × 20 / 255 from BaseColor2.
        /// </summary>
        public static Color GetBrickColor(int num)
        {
            Color newColor = new Color(0f, 0f, 0f);
            // Values wrap every 280, so 280 shows the same colour as 0.
            num = num % 280;
            if (num <= 10)
            {
                newColor = BaseColor1;
                newColor.b = BaseColor1.b + 5 * num / 255f;
                return newColor;
            }
            if (num <= 50)
            {
                newColor = BaseColor2;
                newColor.r = newColor.r - 5 * (num - 10) / 255f;
                return newColor;
            }
            else if (num <= 100)
            {
                newColor = BaseColor3;
                newColor.g = newColor.g + 5 * (num - 50) / 255f;
                return newColor;
            }
            else if (num <= 150)
            {
                newColor = BaseColor4;
                newColor.b = newColor.b - 5 * (num - 100) / 255f;
                return newColor;
            }
            else if (num <= 200)
            {
                newColor = BaseColor5;

                newColor.r = newColor.r + 5 * (num - 150) / 255f;
                return newColor;
            }
            else if (num <= 250)
            {
                newColor = BaseColor6;
                newColor.g = newColor.g - 5 * (num - 200) / 255f;
                return newColor;
            }
            else if (num <= 280)
            {
                newColor = BaseColor7;
                newColor.b = newColor.b + 5 * (num - 250) / 255f;
                return newColor;
            }
            return newColor;
        }

        /// <summary>
        /// ブリックが攻撃を受けた時に再生。
        /// </summary>
        private void PlayHitEffect()
        {
            this.m_isPlayHitEffect = true;
            this.m_playHitEffectTime = 0f;

            if (m_canPlayAudio)
            {
                // Unity's integer Range excludes the maximum, so this picks clip 1 or 2.
                int index = UnityEngine.Random.Range(1, 3);
                EzPool.TryPlaySound("sfx_hitbricks_" + index.ToString());

                // Closes the sound gate; Update reopens it once the interval has run out.
                m_canPlayAudio = false;
                m_audioTimeTemp = m_audioInterval;
            }
        }

        private void Update()
        {
            UpdateHitEffect();

            if (!m_canPlayAudio)
            {
                m_audioTimeTemp -= Time.deltaTime;
                if (m_audioTimeTemp <= 0)
                {
                    this.m_canPlayAudio = true;
                }
            }
        }

        /// <summary>
        /// Update函数内，当Hit后执行材质金属效果。
        /// </summary>
        private void UpdateHitEffect()
        {
            if(!m_isPlayHitEffect)
            {
                return;
            }
            this.m_playHitEffectTime += Time.deltaTime;
            // The effect lasts until the time of the curve's last key; the metallic value is then
            // reset to 0 so the brick does not keep a partial shine.
            if (this.m_playHitEffectTime >= m_animCurve.keys[m_animCurve.keys.Length - 1].time)
            {
                this.m_isPlayHitEffect = false;
                this.material.SetFloat("_Metallic", 0);
                return;
            }
            this.material.SetFloat("_Metallic", m_animCurve.Evaluate(this.m_playHitEffectTime));
        }

        private void PlayDeadEffect()
        {
            EzPool.TryPlaySound("hit_main_turret_2_1");

            // The burst is placed at the brick's current position and parented to the manager, not
            // to the brick.
            GameObject obj = BattleBrickCache.Instance.Get("BrickBurst");
            obj.transform.SetParent(BattleBrickMgr.Instance.transform);
            obj.transform.position = base.transform.position;

            BattleBrickMgr.Instance.CameraShake();
        }
    }
}
