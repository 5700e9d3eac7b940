/*
 * Drives the main camera from keyboard and mouse each frame: arrow keys turn the camera rig, the
 * scroll wheel or arrow keys change field of view within limits, Space pauses and Q toggles the UI
 * camera.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 简单的相机控制器
    /// </summary>
    public class CameraController : MonoBehaviour
    {
        //旋转速度
        public float rotateSensitivity = 3f;
        //视野变化速度
        public float scaleSensitivity = 2f;
        //视野最小值
        public float fieldOfViewMin = 31;
        //视野最大值
        public float fieldOfViewMax = 83;

        private void Update()
        {
            var camera = Camera.main;
            if (camera == null)
            {
                return;
            }
            //左右按键按下，左右旋转摄像机
            bool left = Input.GetKey(KeyCode.LeftArrow);
            bool right = Input.GetKey(KeyCode.RightArrow);
            float yAngle = 0;
            if (left)
            {
                yAngle = rotateSensitivity;
            }
            else if (right)
            {
                yAngle = -rotateSensitivity;
            }
            if (System.Math.Abs(yAngle) > 0.01)
            {
                // Turns the camera's grandparent around world up by rotateSensitivity degrees for
                // each frame a key is held; left wins if both are held.
                camera.transform.parent.parent.Rotate(Vector3.up, yAngle);
            }
            //鼠标滚轮控制视野
            float yValue = Input.GetAxis("Mouse ScrollWheel");
            bool up = Input.GetKey(KeyCode.UpArrow);
            bool down = Input.GetKey(KeyCode.DownArrow);

            // Up and Down arrows override the scroll value for this frame.
            if (up)
            {
                yValue = -1;
            }
            else if (down)
            {
                yValue = 1;
            }

            if (yValue < 0)
            {
                // Negative input widens the view by 2 × scaleSensitivity, 4 degrees at the default
                // 2, clamped at fieldOfViewMax; positive input narrows it down to fieldOfViewMin.
                if (camera.fieldOfView + 2f * scaleSensitivity > fieldOfViewMax)
                {
                    camera.fieldOfView = fieldOfViewMax;
                }
                else
                {
                    camera.fieldOfView += 2f * scaleSensitivity;
                }
            }
            else if (yValue > 0)
            {
                if (camera.fieldOfView - 2f * scaleSensitivity < fieldOfViewMin)
                {
                    camera.fieldOfView = fieldOfViewMin;
                }
                else
                {
                    camera.fieldOfView -= 2f * scaleSensitivity;
                }
            }

            //空格控制暂停
            if (Input.GetKeyDown(KeyCode.Space))
            {
                // Any nonzero time scale goes to 0, and 0 goes back to exactly 1.
                Time.timeScale = Time.timeScale > 0 ? 0 : 1;
            }
            //Q键控制UI
            if (Input.GetKeyDown(KeyCode.Q))
            {
                var ui = GameObject.Find("UI");
                if (ui != null)
                {
                    var uiCamera = ui.GetComponentInChildren<Camera>();
                    // Toggles the first camera found under the object named UI.
                    uiCamera.enabled = !uiCamera.enabled;
                }
            }
        }
    }
}
