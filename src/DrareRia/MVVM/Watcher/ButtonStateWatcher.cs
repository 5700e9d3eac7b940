/*
 * Reflects a ButtonState on a Button. Hidden deactivates the GameObject. Normal restores the
 * image's original sprite and Gray swaps in a gray sprite found by name, and any non-Hidden state
 * shows the object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Button))]
    public class ButtonStateWatcher : ComponentWatcher<Button>, INotifyModelChanged
    {
        private Sprite origSprite_;

        public void OnValueChanged(ButtonState value)
        {
            // The first call caches the sprite before any Gray swap can replace it, so Normal can
            // restore it later.
            if(null == origSprite_)
            {
                origSprite_ = Target.image.sprite;
            }

            if (value == ButtonState.Hidden)
            {
                gameObject.SetActive(false);
            }
            else
            {
                if(value == ButtonState.Normal)
                {
                    Target.image.sprite = origSprite_;
                }
                else if(value == ButtonState.Gray)
                {
                    Target.image.sprite = SpriteFinder.Instance.Find("bt_org_gray");
                }

                gameObject.SetActive(true);
            }            
        }
    }
}
