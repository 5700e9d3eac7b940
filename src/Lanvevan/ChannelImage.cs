/*
 * In Awake, sets the Image's sprite from the app store name: channelSpr when channels contains it,
 * otherwise defaultSpr.
 */
using DrareRia.Package;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Lanvevan
{
    [RequireComponent(typeof(Image))]
    public class ChannelImage : MonoBehaviour
    {
        public Sprite defaultSpr;
        public Sprite channelSpr;
        public List<string> channels;

        private void Awake()
        {
            var img = GetComponent<Image>();
            var store = PackageConfig.AppStore;
            // No refresh is attempted here when the store name is empty.
            img.sprite = channels.Contains(store) ? channelSpr : defaultSpr;
        }
    }
}
