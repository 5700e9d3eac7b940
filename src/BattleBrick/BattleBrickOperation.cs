/*
 * Draws the aim line with a LineRenderer and extends the aimed segment 2 units past the touched
 * point. For turret types other than 2 it draws that straight segment. For type 2 it traces a path
 * with 2D raycasts, reflecting off Ball_Brick and Ball_Box colliders. It stops casting at the
 * Bottom box, when a ray hits nothing, or once m_tipsAngle + 1 points are collected.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleBrick
{
    public class BattleBrickOperation : MonoBehaviour
    {
        public float m_size = 0.2f;
        public LineRenderer m_lineRender;
        private bool beginDrag;

        // Start is called before the first frame update
        private void Start()
        {
        }

        // Update is called once per frame
        private void Update()
        {
            // 判断开始拖拽
            if (Input.GetMouseButtonDown(0))
            {
            }
            else if (Input.GetMouseButton(0))
            {
            }
            else if (Input.GetMouseButtonUp(0))
            {
            }
        }

        public void SetLinePos(Vector3 startPoint, Vector3 endPoint)
        {
            var vec = endPoint - startPoint;
            vec = vec.normalized * 2f;
            // For example, start (0,0) and end (0,3) become end (0,5).
            endPoint = vec + endPoint;
            m_lineRender.gameObject.SetActive(true);
            // The turret type is compared with BallType.Green, i.e. type 2.
            if (BattleBrickMgr.Instance.m_mainTowerType != BallType.Green)
            {
                m_lineRender.endWidth = m_size;
                m_lineRender.startWidth = m_size;
                var array = new[] {startPoint, endPoint};
                m_lineRender.positionCount = array.Length;
                m_lineRender.SetPositions(array);
                return;
            }


            var obsticleLayer = LayerMask.NameToLayer("Ball_Brick");
            var obsticleBox = LayerMask.NameToLayer("Ball_Box");
            var isArrive = false;
            var posList = new List<Vector3>(4);
            endPoint.z = 0;
            var pos = (Vector2) startPoint;
            var dir = (Vector2) (endPoint - startPoint);
            // The ray origin is nudged 0.1 along the direction so the next cast does not start on
            // the surface just hit.
            pos += dir.normalized * 0.1f;
            posList.Add(startPoint);
            // 先朝着屏幕点击方向发射射线

            RaycastHit2D[] arr;

            do
            {
                arr = Physics2D.RaycastAll(pos, dir);
                // Hits are sorted by distance so the loop handles the nearest one first.
                Sort(arr);

                // 判断打在什么上
                for (int i = 0; i < arr.Length; i++)
                {
                    var obj = arr[i].collider.gameObject;
                    if (obj.layer == obsticleLayer)
                    {
                        var p = arr[i].point;
                        posList.Add(p);
                        pos = p;
                        dir = Vector3.Reflect(dir, arr[i].normal);
                        pos += dir.normalized * 0.1f;
                        break;
                    }

                    // Other Ball_Box objects reflect the path, while Bottom adds a final point and
                    // ends further casting; hits on other layers are skipped.
                    if (obj.layer == obsticleBox)
                    {
                        if (obj.name != "Bottom")
                        {
                            var p = arr[i].point;
                            pos = p;
                            posList.Add(p);
                            dir = Vector3.Reflect(dir, arr[i].normal);
                            pos += dir.normalized * 0.1f;
                            break;
                        }

                        var p1 = arr[i].point;
                        posList.Add(p1);
                        isArrive = true;
                    }
                }
            } while (!isArrive && arr.Length != 0 && posList.Count < BattleBrickMgr.Instance.m_attr.m_tipsAngle + 1);

            m_lineRender.endWidth = m_size;
            m_lineRender.startWidth = m_size;
            var posArray = posList.ToArray();
            m_lineRender.positionCount = posArray.Length;
            m_lineRender.SetPositions(posArray);
        }

        public void HideLineRender()
        {
            m_lineRender.gameObject.SetActive(false);
        }

        /// <summary>
        /// In-place bubble sort, ascending by hit distance.
        /// </summary>
        private void Sort(RaycastHit2D[] array)
        {
            int i = 0;
            int j = 0;
            for (i = 0; i < array.Length - 1; i++)
            {
                for (j = 0; j < array.Length - 1 - i; j++)
                {
                    if (array[j].distance > array[j + 1].distance)
                    {
                        var tmp = array[j];

                        array[j] = array[j + 1];
                        array[j + 1] = tmp;
                    }
                }
            }
        }
    }
}
