/*
 * Turns on the main camera's depth texture, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EnableCameraDepthMode : MonoBehaviour {
    void Awake () {
        Camera.main.depthTextureMode = DepthTextureMode.Depth;
    }
	
}
