/*
 * In Awake, shows or hides this GameObject depending on whether the package's app store name is in
 * the channels list.
 */
using DrareRia.Package;
using System.Collections.Generic;
using UnityEngine;

namespace Lanvevan
{
    public class ChannelActive : MonoBehaviour
    {
        public List<string> channels;

        private void Awake()
        {
            var store = PackageConfig.AppStore;
            Debug.Log("ChannelActive1 ... " + store);

            // An empty store name triggers PackageConfigBuilder.RefreshHashSalt, and then AppStore
            // is read a second time.
            if (string.IsNullOrEmpty(store))
            {
                PackageConfigBuilder.RefreshHashSalt();
                store = PackageConfig.AppStore;
                Debug.Log("ChannelActive2 ... " + store);
            }

            // The object stays active only when channels contains the resolved store name.
            gameObject.SetActive(channels.Contains(store));
        }
    }
}
