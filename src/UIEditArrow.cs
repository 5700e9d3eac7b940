/*
 * Stretches this UI object as an arrow between two points and loops the tip object UiTips along it
 * with DOTween. SetArrow and SetArrowWithScreenPos convert the end points into local coordinates
 * of the parent rect through the canvas camera, then place, rotate and size the arrow. The first
 * call also starts the tip loop: SetArrow does so after WaitDo's one-second wait, and the other
 * method does so at once. localPoint1 and localPoint2 are shared with the loop, which reads them
 * at the start of each cycle. OnDisable hides the tip and kills its tweens, and OnEnable starts
 * the wait again.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class UIEditArrow : MonoBehaviour
{
    private Camera m_cameraValue;

    private Vector2 localPoint1;
    private Vector2 localPoint2;
    public Vector2 screenPoint1;
    public Vector2 screenPoint2;
    public GameObject UiTips;

    public GameObject Obj_Tower;
    public GameObject Obj_Hero;
    public Animation Anim_Tips;
    public bool DoOnceSymbol;
    private float YOffSet;

    private Camera m_camera
    {
        get
        {
            // The camera is found by object name once and then cached. It throws if no object
            // named Canvas carries a Canvas.
            if (m_cameraValue == null)
            {
                m_cameraValue = GameObject.Find("Canvas").GetComponent<Canvas>().worldCamera;
            }

            return m_cameraValue;
        }
    }

    private Transform m_start;
    private Transform m_end;

    public void SetArrow(RectTransform s, RectTransform e, float yset, bool isHero)
    {
        YOffSet = yset;
        m_start = s;
        m_end = e;

        RectTransform parentRect = (transform.parent as RectTransform);
        screenPoint1 = RectTransformUtility.WorldToScreenPoint(m_camera, m_start.position);
        screenPoint2 = RectTransformUtility.WorldToScreenPoint(m_camera, m_end.position);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screenPoint1, m_camera, out localPoint1);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screenPoint2, m_camera, out localPoint2);
        // The arrow is centred midway, its x axis is turned onto the segment and its width is set
        // to the segment's length. For example, (0,0) and (100,100) give centre (50,50), 45
        // degrees and width about 141.4.
        this.transform.localPosition = (localPoint1 + localPoint2) * 0.5f;
        this.transform.rotation = Quaternion.FromToRotation(Vector2.right, localPoint2 - localPoint1);
        RectTransform arrowRect = this.transform as RectTransform;
        arrowRect.sizeDelta = new Vector2((localPoint1 - localPoint2).magnitude, arrowRect.sizeDelta.y);
        // Later calls only move the arrow, and the running loop uses the new points when its next
        // cycle starts.
        if (!DoOnceSymbol)
        {
            StartCoroutine(WaitDo());
            DoOnceSymbol = true;
        }

        if (Obj_Tower != null)
        {
            Obj_Tower.SetActive(!isHero);
            Obj_Hero.SetActive(isHero);
        }
    }

    public IEnumerator WaitDo()
    {
        // When UiTips is missing, this waits one frame and the coroutine carries on; the null
        // check below then skips the loop.
        if (UiTips == null)
            yield return 0;
        yield return new WaitForSeconds(1);
        
        if (UiTips != null)
        {
            UiTips.transform.localPosition = localPoint1;
            if (!UiTips.activeSelf)
            {
                UiTips.gameObject.SetActive(true);
            }
            
            LoopMoving();
        }
    }

    /// <summary>
    /// One cycle: play the drag animation forward while moving start to end over 2 s after 0.3 s,
    /// then play it backward and hold at the end for 0.3 + 0.3 s before repeating. Only a DOKill
    /// stops it: OnDisable's, or the one a new start of the loop begins with.
    /// </summary>
    public void LoopMoving()
    {
        if (UiTips == null)
            return;
        UiTips.transform.DOKill();
        if(Anim_Tips)
        {
            Anim_Tips["FingerDragTower"].time = 0;
            Anim_Tips["FingerDragTower"].speed = 1;
            Anim_Tips.Play("FingerDragTower");
        }
        UiTips.transform.localPosition = localPoint1;
        UiTips.transform.DOLocalMove(localPoint2 + new Vector2(0, YOffSet), 2)
            .SetDelay(0.3f)
            .OnComplete(() =>
            {
                if(Anim_Tips)
                {
                    // Starting at the clip's end with speed -1 plays the animation backward to its
                    // start.
                    Anim_Tips["FingerDragTower"].time = Anim_Tips["FingerDragTower"].clip.length;
                    Anim_Tips["FingerDragTower"].speed = -1;
                    Anim_Tips.Play("FingerDragTower");
                }
                UiTips.transform.DOLocalMove(localPoint2 + new Vector2(0, YOffSet), 0.3f)
                .SetDelay(0.3f)
                .OnComplete(() =>
                {
                   
                    LoopMoving();
                    return;
                });
                return;
            });
    }


    public void SetArrowWithScreenPos(Vector2 screen, RectTransform e, float yset, bool isHero)
    {
        YOffSet = yset;

        RectTransform parentRect = (transform.parent as RectTransform);
        Vector2 endScreenPoint = RectTransformUtility.WorldToScreenPoint(m_camera, e.position);
        // The given screen point is used directly as the start, so m_start, m_end, screenPoint1
        // and screenPoint2 keep their earlier values.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, screen, m_camera, out localPoint1);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, endScreenPoint, m_camera, out localPoint2);
        this.transform.localPosition = (localPoint1 + localPoint2) * 0.5f;
        this.transform.rotation = Quaternion.FromToRotation(Vector2.right, localPoint2 - localPoint1);
        RectTransform arrowRect = this.transform as RectTransform;
        arrowRect.sizeDelta = new Vector2((localPoint1 - localPoint2).magnitude, arrowRect.sizeDelta.y);

        if (!DoOnceSymbol)
        {
            // Unlike SetArrow, this starts the loop without WaitDo's wait and without activating
            // UiTips.
            LoopMoving();
            DoOnceSymbol = true;
        }

        if (Obj_Tower)
        {
            Obj_Tower.SetActive(!isHero);
            Obj_Hero.SetActive(isHero);
        }
    }

    public void HideTips()
    {
        if (UiTips != null)
        {
            if (UiTips.activeSelf)
            {
                UiTips.SetActive(false);
            }
        }
    }

    public void ShowTips()
    {
        // The tip can only be shown again after the loop has been started once.
        if (UiTips != null && DoOnceSymbol)
        {
            if(!UiTips.activeSelf){
                UiTips.SetActive(true);
            }
        }
    }

    public void OnDisable()
    {
        HideTips();
        if (UiTips != null)
        {
            // DOKill does not complete the tweens, so their OnComplete callbacks never run and the
            // loop does not restart itself.
            UiTips.transform.DOKill();
        }
    }

    public void OnEnable()
    {
        // Each enable restarts the one-second wait, and LoopMoving's opening DOKill keeps only one
        // cycle running. Before any SetArrow call both points are still (0,0).
        if (transform.parent.gameObject.activeSelf && this.gameObject.activeSelf)
        {
            StartCoroutine(WaitDo());
        }
    }
}
