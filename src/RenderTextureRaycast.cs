/*
 * Turns a click on a UI element that shows a camera's render texture into a physics raycast in
 * that camera's scene, and passes the hit collider's transform to OnClick.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RenderTextureRaycast : MonoBehaviour, IPointerClickHandler
{
    public Camera UICamera;
    public Camera TextureCamera;
    public RectTransform TextureTransform;
    public LayerMask LayerMask;
    public System.Action<Transform> OnClick;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnClick == null) return;
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(TextureTransform, eventData.position, UICamera, out Vector2 localPoint)) return;
        // The local point becomes 0..1 coordinates; e.g. the rect's center gives (0.5, 0.5), which
        // ViewportPointToRay casts through the center of TextureCamera's view.
        Vector2 normalizedPoint = Rect.PointToNormalized(TextureTransform.rect, localPoint);
        Ray ray = TextureCamera.ViewportPointToRay(normalizedPoint);
        if (Physics.Raycast(ray, out RaycastHit hit, float.PositiveInfinity, LayerMask))
        {
            OnClick(hit.collider.transform);
        }
    }
}
