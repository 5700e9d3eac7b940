/*
 * Re-raises the sibling Toggle's value changes through its own event with the value negated, so
 * listeners receive true when the toggle turns off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Toggle))]
    public class InvertedToggleEvent : MonoBehaviour
    {
        public Toggle.ToggleEvent onValueChanged;

        private void Awake()
        {
            GetComponent<Toggle>().onValueChanged.AddListener((isOn) => onValueChanged.Invoke(!isOn));
        }
    }
}
