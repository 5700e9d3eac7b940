/*
 * Touch helpers. FingerData is a holder for per-touch state that no code here reads. checkIsOverUI
 * raycasts the EventSystem at a touch position, reusing one PointerEventData that initSystem must
 * create first; without it the call throws a NullReferenceException. It returns true only when the
 * topmost hit is some object other than obj.
 */
using System.Collections.Generic;
using Animancer;
using UnityEngine;
using UnityEngine.EventSystems;


public class FingerData
{
    public bool flag;
    public BaseEventData data;
    public Vector3 prePosition;
    public int id;
}

public class Util
{
    private static PointerEventData pos;

    public static void initSystem()
    {
        pos = new PointerEventData(EventSystem.current);
    }

    public static bool checkIsOverUI(GameObject obj, int id)
    {
        // Only checks that some touch exists; GetTouch throws if id is not a valid index below
        // touchCount.
        if (UnityEngine.Input.touchCount <= 0)
        {
            return false;
        }

        pos.position = UnityEngine.Input.GetTouch(id).position;

        List<RaycastResult> result = new List<RaycastResult>();

        EventSystem.current.RaycastAll(pos, result);


        if (result.Count == 0)
        {
            return false;
        }


        // Hitting obj itself, or nothing at all, counts as not over UI.
        if (result[0].gameObject != obj)
        {
            return true;
        }


        return false;
    }
}
