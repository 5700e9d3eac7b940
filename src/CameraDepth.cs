/*
 * Renders the disabled camera by hand each frame with a replacement shader into an offscreen
 * texture, then passes that texture to the sea material as _DepTex.
 */
using UnityEngine;

public class CameraDepth : MonoBehaviour
{
    private Camera c;
    public Shader shader;
    public Renderer sea;
    public int depthSize = 1024;
    private RenderTexture tex;
    void Awake()
    {
        c = GetComponent<Camera>();
        c.enabled = false;
        // Keeps the screen's aspect ratio: width 1024 on a 1920x1080 screen gives height 576.
        var height = Mathf.FloorToInt(depthSize * 1.0f * Screen.height / Screen.width);
        tex = new RenderTexture(depthSize, height, 0, RenderTextureFormat.ARGB32);
        c.targetTexture = tex;
    }
    void Start()
    {

    }
    void Update()
    {
        c.RenderWithShader(shader, "");
        sea.sharedMaterial.SetTexture("_DepTex", tex);
    }
}
