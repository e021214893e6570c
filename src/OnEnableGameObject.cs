/*
 * Runs an action that depends on this object's name each time it is enabled. Window and modules
 * objects show ads, and the next-level window shows the next level number.
 */
using UnityEngine;

public class OnEnableGameObject : MonoBehaviour
{


    void OnEnable()
    {
        
        if (transform.name == "Wnd_Quest" && AdsController.instance)
        {
            AdsController.instance.ShowTopBanner();
        }
        if (transform.name == "Modules")
        {
            AdsController.instance.ShowTopBanner();
        }
        if (transform.name == "wnd_paused")
        {
            AdsController.instance.ShowMiddlePagesAd();
        }
        if (transform.name == "wnd_nextLevel")
        {
            transform.FindChild("levelNum").GetComponent<UILabel>().text =
                LevelManager.instance.GetNextLevel().ToString();
        }
    }
}
