/*
 * Asks AddressablesLoader on the first Update only to load the UI scene asynchronously in single
 * mode; loaded_ keeps later frames from repeating the request.
 */
using DrareRia;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadUIScene : MonoBehaviour
{
    private bool loaded_;
    private void Update()
    {
        if (loaded_)
        {
            return;
        }
        
        loaded_ = true;
        AddressablesLoader.LoadSceneAsync("Assets/Scenes/UIScene.unity", LoadSceneMode.Single, null);
    }
}
