/*
 * Runs the game through one static Instance set in Awake. Init4Game resets counters, initializes
 * the cache and grid and enters Ready. While the game is Ready, SetFinger aims the turret and aim
 * line. ShotBall then starts the CreateBall coroutine, which fires BallNum balls 0.1 s apart and
 * enters WaitBallDown. Balls leave m_moveBall as they fall out. Once the list is empty, Update
 * moves the turret to the first drop point, disposes queued buffs, raises NextRound and returns to
 * Ready. Events report destroyed cell indices, ball-count gains and brick kills to listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BattleBrick
{
    public class GameStateConst
    {
        /// <summary>
        /// Aiming and shooting are accepted only in Ready.
        /// </summary>
        internal const int Ready = 1;
        internal const int Pause = 3;
        internal const int End = 4;
        internal const int ShotBall = 5; // 发射子弹 不能点击
        internal const int WaitBallDown = 6; // 所有球落地	
    }

    public class BattleBrickMgr : MonoBehaviour
    {
        private static BattleBrickMgr m_Instance;
        public BrickGrid m_brickGrid;
        public BattleBrickCache m_cache;
        [HideInInspector] public int GameState;
        public BattleBrickOperation m_operation;
        public Camera m_battleCamera;


        /// <summary>
        /// Grid size; Width is also the row stride in the buff index formula.
        /// </summary>
        public const int Width = 8;
        public const int Heigt = 11;
        public int BallNum = 1;
        /// <summary>
        /// Balls still to fire in the current volley, counting down and held at 0 or above.
        /// </summary>
        public int m_shotBallNum;
        /// <summary>
        /// Balls in flight; the round ends once this list is empty.
        /// </summary>
        internal List<BattleBrickBall> m_moveBall = new List<BattleBrickBall>();
        /// <summary>
        /// Buffs to dispose when the next round begins; AddWait4DisposeBuff keeps each buff in the
        /// list once.
        /// </summary>
        internal List<BattleBrickBuff> m_waitRemoveBuff = new List<BattleBrickBuff>();

        public static BattleBrickMgr Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Turret type 1 rolls Green balls, 3 rolls Red balls and 4 adds Purple extras; the aim
        /// line draws bounces only for type 2.
        /// </summary>
        internal int m_mainTowerType = 1;
        public Transform m_towerParent;
        public int attack = 1;
        public GameObject m_warnObj;
        [HideInInspector] public BattleBrickAttr m_attr;
        [HideInInspector] public int m_AddPurpleNum;
        public int addAttack;

        [HideInInspector] public int m_leftPurpleNum = 0;

        [HideInInspector] public bool m_isAllRedBall;

        public event Action EndGame;

        public event Action NextRound;

        public event Action BallNumAdd;

        public event Action<int> DestoryItem;

        public event Action ShotWhiteBall;

        public int Attack
        {
            // Base plus bonus, e.g. attack 1 and addAttack 2 give 3.
            get { return attack + addAttack; }
        }

        public void SetTowerType(int towerType)
        {
            m_mainTowerType = towerType;
            // The pool key is built from the type, e.g. type 3 needs a prefab named
            // BattleBrickTurret3; a missing name makes Get throw.
            var tower = m_cache.Get("BattleBrickTurret" + towerType);

            tower.transform.SetParent(m_towerParent);
            tower.transform.localPosition = Vector3.zero;
            // This transform under the turret's second child is what SetFinger, ShotBall and
            // Update rotate; it starts aimed straight up.
            m_towerRotateTr = tower.transform.GetChild(1).Find("Rotate");
            m_towerRotateTr.LookAt(Vector3.up, Vector3.back);
        }

        private void Awake()
        {
            m_Instance = this;
        }

        public void Init4Game(int ballNum)
        {
            attack = 1;
            m_AddPurpleNum = 0;
            addAttack = 0;
            m_isAllRedBall = false;
            // Attr must sit on the same GameObject, because balls read m_ballSpeed from it every
            // frame.
            m_attr = GetComponent<BattleBrickAttr>();
            m_operation.HideLineRender();
            BallNum = ballNum;
            m_score = 0;
            // The cache is initialized first, which sets the BattleBrickCache.Instance that balls
            // and buffs use.
            m_cache.Init4Game();
            m_brickGrid.Init4Game();
            GameState = GameStateConst.Ready;
            // The home position is kept so RestartGame can restore it; drop points take their y
            // from it.
            m_towerPos = m_towerParent.position;
            m_haveSetFirstDropPos = false;
        }


        public void RestartGame(int ballNum)
        {
            // The volley is stopped first so no new balls appear after the reset.
            if (m_shotBallCoroutine != null)
            {
                StopCoroutine(m_shotBallCoroutine);
                m_shotBallCoroutine = null;
            }

            // Each ball is pooled here, and the list is cleared afterwards.
            for (int i = 0; i < m_moveBall.Count; i++)
            {
                m_moveBall[i].Cache();
            }

            m_AddPurpleNum = 0;
            m_leftPurpleNum = 0;
            addAttack = 0;
            m_moveBall.Clear();
            m_brickGrid.DisposeAllGameObject();
            m_waitRemoveBuff.Clear();
            m_haveSetFirstDropPos = false;
            m_towerParent.position = m_towerPos;
            if (m_towerParent.GetChild(1) != null)
            {
                // The turret's second child is shown again, undoing ShowTowerBomb.
                m_towerParent.GetChild(1).gameObject.SetActive(true);
            }


            GameState = GameStateConst.Ready;
            BallNum = ballNum;
            m_warnObj.SetActive(false);


            m_score = 0;
            attack = 1;
        }

        internal int m_score = 0;

        public int GetScore()
        {
            return m_score;
        }


        public Brick CreateBrick(int x, int y, int brickType, int num, bool isBackTool)
        {
            return m_brickGrid.CrateBrick(x, y, num, brickType, isBackTool);
        }

        public BattleBrickBuff CreateBrickBuff(int x, int y, int buffType, bool isBackTool)
        {
            return m_brickGrid.CreateBuff(x, y, buffType, isBackTool);
        }

        internal Vector3 m_towerPos;
        internal Vector3 m_dropPos;
        internal Vector3 m_backDropPos;
        private bool m_haveSetFirstDropPos = false;
        private bool m_haveSetDropPosMove = false;
        private Transform m_towerRotateTr;

        private bool m_canShot = true;

        public void SetFinger(Vector3 screenPosition)
        {
            if (GameState != GameStateConst.Ready)
            {
                return;
            }

            // A touch or pointer over UI clears m_canShot, so the ShotBall that follows is
            // refused.
            if (Application.isMobilePlatform)
            {
                if (Input.touchCount > 0)
                {
                    if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        m_canShot = false;
                        return;
                    }
                }
            }
            else
            {
                if (EventSystem.current.IsPointerOverGameObject())
                {
                    m_canShot = false;
                    return;
                }
            }

            m_canShot = true;
            var ray = m_battleCamera.ScreenPointToRay(screenPosition);
            RaycastHit hit;
            // Shifting 1 by the layer index builds a mask holding only that layer.
            int layerNameID = LayerMask.NameToLayer("Ball_Ground");
            if (Physics.Raycast(ray, out hit, float.MaxValue, (1 << layerNameID)))
            {
                // The aim line is drawn to the raw hit point, while the turret looks at the point
                // flattened to z = 0.
                m_operation.SetLinePos(m_towerParent.position, hit.point);
                var vec = hit.point;
                vec.z = 0;
                m_towerRotateTr.LookAt(vec, Vector3.back);
            }
        }

        public bool ShotBall(Vector3 screenPosition)
        {
            // The aim line is hidden even when the shot is refused.
            m_operation.HideLineRender();
            if (!m_canShot)
            {
                return false;
            }

            if (GameState != GameStateConst.Ready)
            {
                return false;
            }

            var ray = m_battleCamera.ScreenPointToRay(screenPosition);
            RaycastHit hit;
            int layerNameID = LayerMask.NameToLayer("Ball_Ground");
            if (Physics.Raycast(ray, out hit, float.MaxValue, (1 << layerNameID)))
            {
                var vec = hit.point;
                vec.z = 0;

                // A hit at or below y = 0 is refused and the state stays Ready.
                if (vec.y <= 0)
                {
                    return false;
                }

                // The drop flags are reset for each shot, so the first ball to reach the floor
                // this round picks the turret's next spot.
                m_haveSetDropPosMove = false;

                GameState = GameStateConst.ShotBall;
                m_towerRotateTr.LookAt(vec, Vector3.back);


                // Speed is the floored m_ballSpeed along the aim, e.g. 7.6 fires at 7; LateUpdate
                // on each ball then holds it at the unfloored value.
                var speed = (hit.point - (m_towerParent.position)).normalized *
                            Mathf.Floor(m_attr.m_ballSpeed);
                m_haveSetFirstDropPos = false;
                m_shotBallCoroutine = StartCoroutine(CreateBall(speed));
                return true;
            }

            return false;
        }

        private Coroutine m_shotBallCoroutine;

        private IEnumerator CreateBall(Vector3 speed)
        {
            m_shotBallNum = BallNum;
            // The loop uses a copy, so balls added by AddBall during a volley are fired on later
            // shots.
            var shotBallNum = BallNum;
            for (int i = 0; i < shotBallNum; i++)
            {
                var obj = BattleBrickCache.Instance.Get("BattleBrickBall");

                obj.transform.SetParent(transform);
                // Each ball starts 0.5 units ahead of the turret along the shot.
                obj.transform.position = m_towerParent.position + (speed.normalized * 0.5f);
                var ball = obj.GetComponent<BattleBrickBall>();
                var ballType = GetBallType();
                // m_isAllRedBall overrides the roll for the whole volley and is cleared when the
                // volley ends.
                if (m_isAllRedBall)
                {
                    ballType = BallType.Red;
                }

                ball.Set(speed, ballType);

                m_moveBall.Add(ball);
                // Each fired ball may bring a Purple extra, but only for turret type 4.
                CheckCreatePurpleBall(speed);

                m_shotBallNum--;
                if (m_shotBallNum < 0)
                {
                    m_shotBallNum = 0;
                }

                yield return new WaitForSeconds(0.1f);
            }

            m_shotBallCoroutine = null;
            // All balls have been fired, so the round waits for the balls to land. One-volley
            // flags are cleared here.
            GameState = GameStateConst.WaitBallDown;
            m_isAllRedBall = false;
            m_AddPurpleNum = 0;
        }

        // 检查是否创建紫色的球
        private void CheckCreatePurpleBall(Vector3 speed)
        {
            if (m_mainTowerType != 4)
            {
                return;
            }

            var para = m_attr.m_purplePara;
            // Random.Range(0, 100) yields 0 to 99 and the test is <=, so para 30 passes for 31 of
            // the 100 values.
            if (UnityEngine.Random.Range(0, 100) <= para)
            {
                var obj = BattleBrickCache.Instance.Get("BattleBrickBall");

                obj.transform.SetParent(transform);
                // The extra ball starts at the turret itself, turned up to 30 degrees either way
                // from the shot.
                obj.transform.position = m_towerParent.position;
                var ball = obj.GetComponent<BattleBrickBall>();
                var sp = Quaternion.AngleAxis(UnityEngine.Random.Range(-30f, 30f), new Vector3(0, 0, 1)) * speed;
                ball.Set(sp, BallType.Purple);
                m_moveBall.Add(ball);
            }
        }

        private int GetBallType()
        {
            var ballType = BallType.White;
            // Only types 1 and 3 roll; every other type fires White.
            if (m_mainTowerType == 1)
            {
                var para = m_attr.m_greenPara;
                if (UnityEngine.Random.Range(0, 100) <= para)
                {
                    ballType = BallType.Green;
                }
            }
            else if (m_mainTowerType == 3)
            {
                var para = m_attr.m_redPara;
                if (UnityEngine.Random.Range(0, 100) <= para)
                {
                    ballType = BallType.Red;
                }
            }

            return ballType;
        }

        public void RemoveMoveBall(BattleBrickBall ball)
        {
            m_moveBall.Remove(ball);
        }

        private void BeginNextRound()
        {
            // 塔下落
            if (m_haveSetFirstDropPos)
            {
                // The turret snaps to the drop point only if a ball reached the floor this round;
                // Update has already tweened it there.
                m_towerParent.position = m_dropPos;
            }

            ClearAllWaitBuff();

            NextRound?.Invoke();
        }

        private void ClearAllWaitBuff()
        {
            // The loop runs backward so RemoveAt does not skip entries; each buff is pooled and
            // its index reported.
            for (int i = m_waitRemoveBuff.Count - 1; i >= 0; i--)
            {
                m_waitRemoveBuff[i].Dispose();
                var index = m_waitRemoveBuff[i].m_index;
                m_waitRemoveBuff.RemoveAt(i);
                DestoryItem?.Invoke(index);
            }

            m_waitRemoveBuff.Clear();
        }

        public void DisposeBrick(Brick brick)
        {
            // The brick is removed from the grid, pooled and its index reported, then
            // ShotWhiteBall is raised.
            m_brickGrid.RemoverBrick(brick);
            m_cache.Cache(brick.gameObject);
            DestoryItem?.Invoke(brick.m_index);
            ShotWhiteBall?.Invoke();
        }

        public void DiposeBuff(BattleBrickBuff buff)
        {
            // The index is reported before the buff is pooled.
            DestoryItem?.Invoke(buff.m_index);
            buff.Dispose();
        }


        public void CreateBallByType(Vector3 pos, Vector3 speed, int ballType)
        {
            var obj = BattleBrickCache.Instance.Get("BattleBrickBall");

            obj.transform.SetParent(transform);
            obj.transform.position = pos;
            var ball = obj.GetComponent<BattleBrickBall>();
            ball.Set(speed, ballType);
            m_moveBall.Add(ball);
        }


        /// <summary>
        /// An extra ball from the AddBall buff: it leaves the buff's cell in a random direction up to
        /// 60 degrees either side of straight up, at the ball speed, with the type the turret rolls.
        /// </summary>
        public void CreateRandomBall(Vector3 pos)
        {
            // The extra ball from an AddBall buff leaves the buff's cell up to 60 degrees either
            // side of straight up, at ball speed, with a type from the turret's odds.
            var dir = Quaternion.AngleAxis(UnityEngine.Random.Range(-60f, 60f), new Vector3(0, 0, 1)) * Vector3.up;
            CreateBallByType(pos, dir * m_attr.m_ballSpeed, GetBallType());
        }


        public void AddWait4DisposeBuff(BattleBrickBuff buff)
        {
            // A buff hit by several balls is queued only once.
            if (!m_waitRemoveBuff.Contains(buff))
            {
                m_waitRemoveBuff.Add(buff);
            }
        }


        private void Update()
        {
            if (GameState == GameStateConst.WaitBallDown)
            {
                // While balls still fly, the turret tweens once to the first drop point and its
                // barrel turns back up.
                if (!m_haveSetDropPosMove && m_haveSetFirstDropPos)
                {
                    m_haveSetDropPosMove = true;
                    m_towerParent.transform.DOMove(m_dropPos, 0.5f);
                    m_towerRotateTr.LookAt(Vector3.up, Vector3.back);
                }

                // The next round starts only after every ball has left m_moveBall; BeginNextRound
                // runs before the state returns to Ready.
                if (m_moveBall.Count <= 0)
                {
                    BeginNextRound();
                    GameState = GameStateConst.Ready;
                }
            }
        }

        public void JumpGame()
        {
            // The volley is stopped and all balls in flight are pooled. A game in ShotBall moves
            // to WaitBallDown, so the next Update ends the round; other states are kept.
            if (m_shotBallCoroutine != null)
            {
                StopCoroutine(m_shotBallCoroutine);
                m_shotBallCoroutine = null;
            }

            if (m_moveBall.Count > 0)
            {
                for (int i = 0; i < m_moveBall.Count; i++)
                {
                    m_cache.Cache(m_moveBall[i].gameObject);
                }

                m_moveBall.Clear();
            }

            if (GameState == GameStateConst.ShotBall)
            {
                GameState = GameStateConst.WaitBallDown;
            }
        }

        public void SetGameState(int state)
        {
            GameState = state;
        }

        public void AddBallNum()
        {
            BallNum++;
            BallNumAdd?.Invoke();
        }


        public void CheckSetFirstDopPos(Vector3 pos)
        {
            // Only the first ball to touch the floor after a shot counts; its x and the turret's
            // home y give the drop point.
            if (m_haveSetFirstDropPos)
            {
                return;
            }

            m_haveSetFirstDropPos = true;
            m_dropPos = new Vector3(pos.x, m_towerPos.y, 0);
        }

        public void AddScore(int score)
        {
            m_score += score;
        }

        public void ShowTowerBomb()
        {
            // The turret's second child is hidden and a pooled burst is played at the turret with
            // a sound.
            if (m_towerParent.GetChild(1))
            {
                m_towerParent.GetChild(1).gameObject.SetActive(false);
            }

            var obj = m_cache.Get("BrickBurst");
            obj.transform.SetParent(transform);
            obj.transform.position = m_towerParent.position;
            Battle.EzPool.TryPlaySound("hit_main_turret_2_1");
        }

        /// <summary>
        /// Shake length in seconds; the three fields below are passed to DOShakePosition as
        /// strength, vibrato and randomness.
        /// </summary>
        private float m_time = 0.3f;

        public float m_para1 = 1;
        public int m_para2 = 2;
        public float m_para3 = 1;


        private bool m_isShake = false;

        [ContextMenu("testShake")]
        public void CameraShake()
        {
            // While a shake runs, further calls are ignored until its onComplete clears the flag.
            if (m_isShake)
            {
                return;
            }

            m_battleCamera.DOShakePosition(m_time, m_para1, m_para2, m_para3, true)
                .onComplete += EndShake;
            m_isShake = true;
        }

        private void EndShake()
        {
            m_isShake = false;
        }
    }
}
