/*
 * Opens url when the sibling Button is clicked. The url is read at click time, and an empty or
 * null url makes the click do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Button))]
    public class OpenUrl : MonoBehaviour
    {
        public string url;

        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(() =>
            {
                if (!string.IsNullOrEmpty(url))
                {
                    Application.OpenURL(url);
                }
            });
        }
    }
}
