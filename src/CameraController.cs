using UnityEngine;

/// <summary>
/// The scene's camera rig as the sea streaming sees it: the point the camera looks at, which
/// SeaLoadManager measures the tiles it keeps from.
/// </summary>
public class CameraController : MonoBehaviour
{
    public static CameraController inst;

    public Vector3 originLookPos;

    private void Awake()
    {
        inst = this;
    }

    void OnDestroy()
    {
        if (inst == this)
        {
            inst = null;
        }
    }
}
