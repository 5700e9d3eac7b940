/*
 * Lays out a rectangular grid between two marker transforms and spawns cached bricks and buffs
 * into its cells. Init4Game must run before any placement, because GetPos depends on the cell
 * sizes it computes. Only bricks are tracked in m_listBricks, so laser damage reaches bricks but
 * not buffs. Teardown walks the parent's children instead, and so returns both bricks and buffs.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

namespace BattleBrick
{
    public class BrickGrid : MonoBehaviour
    {
        public Transform m_brickParent;
        public Transform m_startPoint;
        public Transform m_endPoint;
        public Transform m_endTarget;
        private float m_cellWidth;
        private float m_cellHeight;
        private Vector3 m_sp;
        internal float m_endZ;
        /// <summary>
        /// Live bricks only; buffs are never added, and entries are removed through RemoverBrick.
        /// </summary>
        private List<Brick> m_listBricks = new List<Brick>();

        public void RemoverBrick(Brick brick)
        {
            this.m_listBricks.Remove(brick);
        }

        public void Init4Game()
        {
            m_sp = m_startPoint.position;
            m_sp.z = 0f;
            // Cell size is the span between the markers divided by the column or row count.
            m_cellWidth = Mathf.Abs(m_startPoint.position.x - m_endPoint.position.x) / BattleBrickMgr.Width;
            m_cellHeight = Mathf.Abs(m_startPoint.position.y - m_endPoint.position.y) / BattleBrickMgr.Heigt;
            // Vertical threshold half a unit below the tower parent.
            m_endZ = BattleBrickMgr.Instance.m_towerParent.position.y - 0.5f;
        }

        /// <summary>
        /// With isBackTool the brick starts at the top marker's height in its column and drops into
        /// its cell over 0.3 s; otherwise it is placed directly in the cell.
        /// </summary>
        public Brick CrateBrick(int x, int y, int num, int type, bool isBackTool)
        {
            Brick brick = BattleBrickCache.Instance.Get("Brick" + type.ToString()).GetComponent<Brick>();
            brick.Set(num, x, y, type);
            brick.transform.SetParent(m_brickParent);
            if (isBackTool)
            {
                Vector3 endPos = this.GetPos(x, y);
                Vector3 starPos = endPos;
                starPos.y = m_startPoint.position.y;
                brick.transform.position = starPos;
                brick.transform.DOMove(endPos, 0.3f);
            }
            else
            {
                brick.transform.position = this.GetPos(x, y);
            }

            this.m_listBricks.Add(brick);
            return brick;
        }

        public BattleBrickBuff CreateBuff(int x, int y, int buffType, bool isBackTool)
        {
            GameObject buffObj = BattleBrickCache.Instance.Get("BattleBrickBuff" + buffType.ToString());
            BattleBrickBuff buff = buffObj.GetComponent<BattleBrickBuff>();
            buff.SetData(x, y, buffType);
            buffObj.transform.SetParent(m_brickParent);
            if (isBackTool)
            {
                Vector3 endPos = this.GetPos(x, y);
                Vector3 starPos = endPos;
                starPos.y = m_startPoint.position.y;
                buffObj.transform.position = starPos;
                buffObj.transform.DOMove(endPos, 0.3f);
            }
            else
            {
                buffObj.transform.position = this.GetPos(x, y);
            }

            return buff;
        }

        public Vector3 GetPos(int x, int y)
        {
            // Cells are 1-based and rows grow downward: (1, 1) is the centre of the top-left cell,
            // half a cell right of and below the start marker.
            return new Vector3((x - 0.5f) * m_cellWidth, -(y - 0.5f) * m_cellHeight, 0f) + m_sp;
        }

        /// <summary>
        /// Type 1 hits the row y, type 2 hits the column x, and type 3 hits both; any other value
        /// hits nothing.
        /// </summary>
        public void ChgNumByLaser(int x, int y, int laserType)
        {
            bool isStart = false;
            // Iterating from the end keeps the remaining indexes valid if a hit removes a brick
            // from the list during the loop.
            for (int i = this.m_listBricks.Count - 1; i >= 0; i--)
            {
                isStart = false;

                // 0无 1x 2y 3 xy
                if (laserType == 1)
                {
                    if (this.m_listBricks[i].m_YIndex == y)
                    {
                        isStart = true;
                    }
                }
                else if (laserType == 2)
                {
                    if (this.m_listBricks[i].m_XIndex == x)
                    {
                        isStart = true;
                    }
                }
                else if(laserType == 3)
                {
                    if (this.m_listBricks[i].m_XIndex == x || this.m_listBricks[i].m_YIndex == y)
                    {
                        isStart = true;
                    }
                }
                if (isStart)
                {
                    this.m_listBricks[i].ChgNum(-BattleBrickMgr.Instance.Attack);
                }
            }
        }
        public void DisposeAllGameObject()
        {
            // Walks the children from last to first, so indexes stay valid if returning an object
            // to the cache detaches it from this parent.
            for (int i = this.m_brickParent.childCount - 1; i >= 0; i--)
            {
                GameObject obj = this.m_brickParent.GetChild(i).gameObject;
                Brick brick = obj.GetComponent<Brick>();
                if (brick != null)
                {
                    brick.BackToDispose(false);
                }
                else
                {
                    BattleBrickBuff buffBrick = obj.GetComponent<BattleBrickBuff>();
                    if (buffBrick != null)
                    {
                        buffBrick.BackToDispose();
                    }
                }
            }
        }
    }
}
