/*
 * Animates reward icons on the UI. StartFly clones a template, raises it, flies it to a truck
 * slot, hides its images and keeps the clone in Obj_List. MoveAll later shows every kept clone
 * again and sends them one after another to TransformTarget, destroying each one when it arrives.
 * FlySpecialReward sends a single icon from a truck slot to TransformTarget. ResetData empties the
 * list but does not destroy any clone.
 */
using DrareRia.MVVM.Watcher;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Lanvevan
{
    public class UICollectRes : MonoBehaviour
    {
        public List<Transform> Trans_FormList = new List<Transform>();
        public List<Transform> Trans_SpecFromList = new List<Transform>();
        public List<Transform> Trans_ToList = new List<Transform>();
        
        public GameObject Obj_Clone;

        public RectTransform _RectTransform;

        public Transform TransformTarget;

        public Animator Anim_Play;
        public Animator Anim_Car;

        public List<GameObject> Obj_List = new List<GameObject>();

        void Start()
        {
          
        }

        
        void Update()
        {
            
        }

        #region 飞往货车

        /// <summary>
        /// Holds the sprite value from the latest StartFly call, and FlySpecialReward reuses it for
        /// its own icon.
        /// </summary>
        private string img;
        /// <summary>
        /// from and to are 1-based slot numbers. A type of 1 starts from Trans_FormList, and any
        /// other type starts from Trans_SpecFromList.
        /// </summary>
        public void StartFly(int quality, int from,int type, int to,string img)
        {
            this.img = img;
            var Obj = Instantiate(Obj_Clone);
            Obj_List.Add(Obj);
            // The clone gets the template's parent, and slot localPosition values are copied into
            // it directly, so the positions only line up when the slots share that parent's space.
            Obj.transform.SetParent(Obj_Clone.transform.parent);
            Obj.transform.localScale = Vector3.one;
            if (type == 1)
            {
                Obj.transform.localPosition = Trans_FormList[from - 1].localPosition;
            }
            else
            {
                Obj.transform.localPosition = Trans_SpecFromList[from - 1].localPosition;
            }
            Obj.transform.GetChild(0).gameObject.GetComponent<ImageSpriteWatcher>().OnValueChanged(img);
            Obj.transform.GetChild(0).gameObject.SetActive(true);
            
            Obj.gameObject.SetActive(true);
            // The first leg is a 1-second rise of 100 local units with an OutBack overshoot. The
            // second leg only starts from its OnComplete.
            Obj.transform.DOLocalMoveY(Obj.transform.localPosition.y + 100, 1)
                .SetEase(Ease.OutBack).OnComplete(() =>
            {
                // The duration is the slot distance divided by 1000: slots 500 units apart take
                // 0.5 seconds. The distance is measured from the start slot, not from the raised
                // position.
                Obj.transform.DOLocalMove(Trans_ToList[to - 1].localPosition,
                    Vector3.Distance(Trans_ToList[to - 1].localPosition, (type == 1 ? Trans_FormList : Trans_SpecFromList)[from - 1].localPosition) / 1000f).OnComplete(() =>
                {
                    Anim_Car.Play("get");
                    for (int i = 0; i < Obj.transform.childCount; i++)
                    {
                        // The images are only disabled, so the clone stays in Obj_List until
                        // MoveAll shows it again and collects it. Every child is expected to carry
                        // an Image.
                        Obj.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>().enabled = false;
                    }
                });
                
            });
            
        }

        public void FlySpecialReward(int from)
        {
            var Obj = Instantiate(Obj_Clone);
            Obj.transform.SetParent(Obj_Clone.transform.parent);
            Obj.transform.localScale = Vector3.one;
            // The icon starts at truck slot from, which is 1-based like the other slot numbers.
            Obj.transform.localPosition = Trans_ToList[from - 1].localPosition;
            Obj.transform.GetChild(0).gameObject.GetComponent<ImageSpriteWatcher>().OnValueChanged(img);
            Obj.transform.GetChild(0).gameObject.SetActive(true);
            Obj.gameObject.SetActive(true);
            
            // This clone is never added to Obj_List, so MoveAll never touches it. It destroys
            // itself when it arrives.
            Obj.transform.DOLocalMove(TransformTarget.localPosition, 1).OnComplete(() =>
            {
                Anim_Play.Play("StageLootTip_bt");
                Destroy(Obj.gameObject);
            });
        }
        #endregion

        #region 收回奖励

        public void MoveToPackge()
        {
            MoveAll();
        }

        public void ResetData()
        {
            // Only the references are dropped; clones still in the scene stay there.
            Obj_List.Clear();
        }

        private void MoveAll()
        {
            // The loop walks from last to first, and each delay is i * 0.2 seconds. With three
            // icons, Obj_List[0] waits 0.2 s and Obj_List[2] waits 0.6 s, so the earliest-added
            // icon leaves first.
            for (int i = Obj_List.Count; i > 0; i--)
            {
                var Obj = Obj_List[i-1];
                for (int j = 0; j < Obj.transform.childCount; j++)
                {
                    Obj.transform.GetChild(j).GetComponent<UnityEngine.UI.Image>().enabled = true;
                }
                Obj.transform.DOLocalMove(TransformTarget.localPosition, 1).OnComplete(() =>
                {
                    Anim_Play.Play("StageLootTip_bt");
                    Destroy(Obj.gameObject);
                }).SetDelay(i * 0.2f);
            }
        }
        #endregion
    }
}
