/*
 * Power-up cells on the brick grid that act when a ball enters their trigger. The objects come
 * from the pool, so SetData resets all per-use state and places the buff at column x, row y.
 * AddBall and AddAttack act once and are disposed at once. Every other type acts on each
 * qualifying ball and queues itself through AddWait4DisposeBuff. The manager then disposes it and
 * reports its index when the next round begins. The three laser types ask the grid to apply a
 * laser with mode 1, 2 or 3 and show a beam at most once per second, timed in Update.
 */
using System.Collections.Generic;
using Battle;
using DG.Tweening;
using UnityEngine;

namespace BattleBrick
{
    public class BuffType
    {
        public const int AddBall = 1;
        public const int HorizontalLazer = 2;
        public const int BounceOne = 3;
        public const int Clone = 4;
        public const int AddAttack = 5;
        public const int ChgForward = 6;
        public const int VertialLazer = 7;
        public const int CrossLaser = 8;
        public const int MakeColorFul = 9; // 改变成彩虹球
    }

    public class BattleBrickBuff : MonoBehaviour
    {
        public int m_index;
        public int m_buffType;
        public int m_x;
        public int m_y;
        private bool m_dead = false;
        /// <summary>
        /// Keyed by the ball's hash code, so one Clone buff makes at most one copy per ball;
        /// SetData clears it for reuse.
        /// </summary>
        private Dictionary<int, bool> m_haveCreateClone = new Dictionary<int, bool>();

        public void SetData(int x, int y, int buffType)
        {
            m_isplayLaszer = false;
            m_playTime = 0;
            m_haveCreateClone.Clear();
            m_dead = false;
            m_x = x;
            m_y = y;
            m_buffType = buffType;
            // Row is 1-based and Width is 8, so x=3, y=2 gives index 3 + 8 = 11; this index is
            // what DestoryItem reports.
            m_index = m_x + (m_y - 1) * BattleBrickMgr.Width;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Once the buff is disposed, m_dead ignores any later contact until SetData reuses the
            // object.
            if (m_dead)
            {
                return;
            }

            var ball = other.gameObject.GetComponent<BattleBrickBall>();
            if (ball == null)
            {
                return;
            }

            switch (m_buffType)
            {
                case BuffType.AddBall:
                    // Raises BallNum for later volleys, reports and pools this buff, then releases
                    // one extra ball upward from this cell.
                    BattleBrickMgr.Instance.AddBallNum();
                    BattleBrickMgr.Instance.DiposeBuff(this);
                    Battle.EzPool.TryPlaySound("sfx_bricksburst_1");
                    BattleBrickMgr.Instance.CreateRandomBall(transform.position);
                    m_dead = true;
                    break;
                case BuffType.AddAttack:
                    // Base attack; Init4Game and RestartGame put it back to 1.
                    BattleBrickMgr.Instance.attack++;
                    BattleBrickMgr.Instance.DiposeBuff(this);
                    m_dead = true;
                    break;
                case BuffType.BounceOne:
                    // Only a White ball becomes Green, which gives it one floor bounce; other
                    // types pass with no effect.
                    if (ball.m_ballType == BallType.White)
                    {
                        ball.SetBallType(BallType.Green);
                        BattleBrickMgr.Instance.AddWait4DisposeBuff(this);
                    }

                    break;
                case BuffType.Clone:
                    // The hash-code check stops the same ball from cloning twice here. The copy is
                    // Purple, so it cannot trigger Clone itself.
                    if (ball.m_ballType == BallType.White && (!m_haveCreateClone.ContainsKey(ball.GetHashCode())))
                    {
                        var speed = Quaternion.AngleAxis(Random.Range(-30f, 30f), new Vector3(0, 0, 1)) *
                                    ball.CurSpeed();

                        var pos = ball.transform.position;
                        BattleBrickMgr.Instance.CreateBallByType(pos, speed, BallType.Purple);
                        BattleBrickMgr.Instance.AddWait4DisposeBuff(this);
                        m_haveCreateClone.Add(ball.GetHashCode(), true);
                    }

                    break;
                case BuffType.MakeColorFul:
                    if (ball.m_ballType == BallType.White)
                    {
                        ball.SetBallType(BallType.Colorful);
                        BattleBrickMgr.Instance.AddWait4DisposeBuff(this);
                    }

                    break;
                case BuffType.ChgForward:
                    // Unlike the other queued buffs, this one turns a ball of any type, on every
                    // contact, by up to 30 degrees either way.
                    var qua = Quaternion.AngleAxis(Random.Range(-30f, 30f), new Vector3(0, 0, 1));
                    ball.ChgForward(qua);
                    BattleBrickMgr.Instance.AddWait4DisposeBuff(this);
                    break;
                case BuffType.CrossLaser:
                    // Grid laser mode 3 goes with both beams; the horizontal case uses mode 1 and
                    // the vertical case uses mode 2.
                    BattleBrickMgr.Instance.m_brickGrid.ChgNumByLaser(m_x, m_y, 3);
                    BattleBrickMgr.Instance.AddWait4DisposeBuff(this);

                    // The flag stays set for one second after a beam is shown, so repeated hits in
                    // that time apply the laser without spawning more beams.
                    if (!m_isplayLaszer)
                    {
                        m_playTime = 0;
                        m_isplayLaszer = true;
                        ShowLaserVerticalEffect();
                        ShowLaserHorzontailEffect();
                    }

                    break;
                case BuffType.HorizontalLazer:
                    BattleBrickMgr.Instance.m_brickGrid.ChgNumByLaser(m_x, m_y, 1);
                    BattleBrickMgr.Instance.AddWait4DisposeBuff(this);


                    if (!m_isplayLaszer)
                    {
                        m_playTime = 0;
                        m_isplayLaszer = true;
                        ShowLaserHorzontailEffect();
                    }

                    break;
                case BuffType.VertialLazer:
                    BattleBrickMgr.Instance.m_brickGrid.ChgNumByLaser(m_x, m_y, 2);
                    BattleBrickMgr.Instance.AddWait4DisposeBuff(this);


                    if (!m_isplayLaszer)
                    {
                        m_playTime = 0;
                        m_isplayLaszer = true;
                        ShowLaserVerticalEffect();
                    }

                    break;
            }
        }

        public void MoveDown(int yOffset)
        {
            // A positive yOffset increases the row, and the index is recomputed with the same
            // formula as SetData. The move to the grid's position for the new cell is tweened over
            // 0.5 s.
            m_y += yOffset;
            m_index = ((m_y - 1) * BattleBrickMgr.Width) + m_x;

            var target = BattleBrickMgr.Instance.m_brickGrid.GetPos(m_x, m_y);
            transform.DOMove(target, 0.5f);
        }

        public void Dispose()
        {
            // m_dead is set before pooling, so a trigger arriving before the object is reset does
            // nothing.
            m_dead = true;
            BattleBrickCache.Instance.Cache(gameObject);
        }

        public void BackToDispose()
        {
            m_dead = true;
            BattleBrickCache.Instance.Cache(gameObject);
        }

        private void ShowLaserVerticalEffect()
        {
            // The beam is a pooled object taken by name. Here it is placed at this buff's x and
            // the turret's home y, with no rotation.
            var obj = BattleBrickCache.Instance.Get("jiguang");

            obj.transform.SetParent(BattleBrickMgr.Instance.transform);
            obj.transform.position = new Vector3(transform.position.x, BattleBrickMgr.Instance.m_towerPos.y, 0);
            obj.transform.localRotation = Quaternion.Euler(0, 0, 0f);
        }


        private void ShowLaserHorzontailEffect()
        {
            var obj = BattleBrickCache.Instance.Get("jiguang");

            obj.transform.SetParent(BattleBrickMgr.Instance.transform);
            // The horizontal beam starts at x = -5.5 on this buff's y and is rotated -90 degrees
            // about z.
            obj.transform.position = new Vector3(-5.5f, transform.position.y, 0);
            obj.transform.localRotation = Quaternion.Euler(0, 0, -90);
        }

        private float m_playTime = 0;
        private bool m_isplayLaszer = false;

        private void UpdatePlayLaserTime()
        {
            if (!m_isplayLaszer)
            {
                return;
            }

            m_playTime += Time.deltaTime;
            // After one second another laser hit may show a new beam.
            if (m_playTime >= 1)
            {
                m_isplayLaszer = false;
            }
        }

        private void Update()
        {
            UpdatePlayLaserTime();
        }
    }
}
