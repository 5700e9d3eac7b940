/*
 * Holds four small UI components. EdgeAdjust fits an EdgeCollider2D to the RectTransform outline,
 * and LimitRect clamps local x and z every frame. RainbowText recolors a Text mesh glyph by glyph
 * from a gradient loaded through Addressables, and GradientColorData is the asset that holds that
 * gradient and its scroll speed. RainbowText switches on only for text passed through SetText that
 * contains the rainbow marker, and it scrolls colors by shifting its start index in Update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
using DrareRia;

[RequireComponent(typeof(EdgeCollider2D))]
public class EdgeAdjust : MonoBehaviour
{
    private void Awake()
    {
        Adjust();
    }

    /// <summary>
    /// Needs a RectTransform on the same object; the fifth point repeats the first, so the edge
    /// closes into a loop.
    /// </summary>
    public void Adjust()
    {
        EdgeCollider2D c = GetComponent<EdgeCollider2D>();
        Rect r = GetComponent<RectTransform>().rect;
        c.points = new Vector2[]{
            new Vector2(r.xMin,r.yMin),
            new Vector2(r.xMin,r.yMax),
            new Vector2(r.xMax,r.yMax),
            new Vector2(r.xMax,r.yMin),
            new Vector2(r.xMin,r.yMin)
        };
    }
}

public class LimitRect : MonoBehaviour
{
    public Vector2 x;
    public Vector2 z;

    public void Update()
    {
        var pos = transform.localPosition;
        // x and z hold (min, max) pairs, so x.x is the lowest allowed local x and x.y the highest;
        // y is left unclamped.
        transform.localPosition = new Vector3(Mathf.Clamp(pos.x, x.x, x.y), pos.y, Mathf.Clamp(pos.z, z.x, z.y));
    }
}

[RequireComponent(typeof(Text))]
public class RainbowText : BaseMeshEffect
{
    private List<UIVertex> vertices = new List<UIVertex>();

    UnityEngine.Gradient gradient;
    private float m_moveSpeed;
    private float m_proess = 0;

    internal bool m_haveRainBow = false;

    Text m_text;
    int curIndex = 0;
    /// <summary>
    /// Nullable so the asset is requested once per component, and later OnEnable calls keep the
    /// same handle.
    /// </summary>
    AsyncOperationHandle<object>? loadHandle;

    protected override void OnEnable()
    {
        base.OnEnable();
        curIndex = 0;
        m_text = GetComponent<Text>();

        if (!loadHandle.HasValue)
        {
            loadHandle = Addressables.LoadAssetAsync<object>("GradientTextData");
            loadHandle.Value.Completed += OnLoadCompleted;
        }

    }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!m_haveRainBow || gradient == null)
        {
            return;
        }
        if (!this.IsActive() || vh.currentIndexCount == 0)
        {
            return;
        }
        vertices.Clear();
        vh.GetUIVertexStream(vertices);

        UIVertex vertex = new UIVertex();

        // Vertices come in quads of four per glyph, so each glyph gets one flat color.
        for (int i = 0; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            vertex.color = CalcuteValue(i);
            vh.SetUIVertex(vertex, i);
        }
    }

    private Color CalcuteValue(int index)
    {
        // Dividing by 4 gives the glyph, and adding curIndex scrolls the colors; e.g. with 3 color
        // keys, vertex 9 is glyph 2, and adding curIndex 2 gives 4, which wraps to key 1.
        index = index / 4;
        index = index + curIndex;
        var count = gradient.colorKeys.Length;
        if (index >= count)
        {
            index = index % count;
        }
        // Evaluating at a key's time returns that key's color combined with the gradient's alpha
        // at that point.
        return gradient.Evaluate(gradient.colorKeys[index].time);
    }

    void Update()
    {
        if (!m_haveRainBow)
        {
            return;
        }
        // Each time progress reaches 1, the colors shift by one glyph, at most once per frame;
        // scrollSpeed 5 gives about five shifts per second when frames are short enough.
        m_proess += Time.deltaTime * m_moveSpeed;
        if (m_proess >= 1)
        {
            m_proess--;
            curIndex++;

            // Marking the vertices dirty makes the Text rebuild its mesh, which runs ModifyMesh
            // with the new curIndex.
            m_text.SetVerticesDirty();
        }

    }

    public void SetText(string text)
    {
        if (m_text == null)
        {
            m_text = GetComponent<Text>();
        }
        if (string.IsNullOrEmpty(text))
        {
            m_haveRainBow = false;
            m_text.text = string.Empty;
        }
        else
        {
            // The marker may appear anywhere; every occurrence is removed and the whole text
            // becomes rainbow.
            if (text.Contains("<rainbow>"))
            {
                text = text.Replace("<rainbow>", "");
                m_haveRainBow = true;
            }
            else
            {
                m_haveRainBow = false;
            }
            m_text.text = text;
        }
    }

    private void OnLoadCompleted(AsyncOperationHandle<object> handle)
    {
        if (handle.Status == AsyncOperationStatus.Succeeded)
        {
            // The loaded object must be a GradientColorData, or the cast throws.
            var data = (GradientColorData)handle.Result;
            gradient = data.gradient;
            m_moveSpeed = data.scrollSpeed;
        }
        else
        {
            DrareRia.Log.Error($"Load rainbow color failed: {handle.OperationException}");
        }
    }

    private void OnDestroy()
    {
        Release();
    }


    private void Release()
    {
        // Returns early when nothing was loaded or the handle is no longer valid; otherwise it
        // unsubscribes before releasing and then clears the field.
        if (!loadHandle.HasValue || !loadHandle.Value.IsValid())
        {
            return;
        }
        loadHandle.Value.Completed -= OnLoadCompleted;
        Addressables.Release(loadHandle.Value);
        loadHandle = null;
    }

}

/// <summary>
/// 描述: 彩虹文字数据
/// </summary>
[CreateAssetMenu(fileName = "New GradientText Data", menuName = "GradientColorData", order = 1)]
public class GradientColorData : ScriptableObject
{
    public UnityEngine.Gradient gradient;
    public float scrollSpeed = 5.0f;
}
