// Stand-in for TextMeshPro (TMPro): text graphics that keep their string, and an input field with
// its text and onValueChanged (raised when the text changes). Nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        public string text = "";
        public float fontSize = 36;
    }

    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : UnityEngine.Behaviour
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        string textValue = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public TMP_Text textComponent;
        public bool interactable = true;

        public string text
        {
            get => textValue;
            set { var v = value ?? ""; if (v == textValue) return; textValue = v; if (textComponent != null) textComponent.text = v; onValueChanged.Invoke(v); }
        }
    }
}
