/*
 * Routes one click handler shared by many in-game buttons. The handler compares its own
 * GameObject's name with each known button name and calls the matching action on GamePlayGUIView,
 * GamePlayProcess, LevelManager or ZoomOut. A name with no match does nothing.
 */
using UnityEngine;

public class GamePlayGUIclick : MonoBehaviour
{
    void OnClick()
    {
        if (transform.name == "btn_right")
        {
            GamePlayGUIView.instance.PressedRight();    
        }
        
        if (transform.name == "btn_left")
        {
            GamePlayGUIView.instance.PressedLeft();    
        }

        if (transform.name == "btn_up")
        {
            GamePlayGUIView.instance.PressedUp();    
        }

        if (transform.name == "btn_down")
        {
            GamePlayGUIView.instance.PressedDown();    
        }

        if (transform.name == "btn_pause")
        {
            GamePlayGUIView.instance.PressedPause();    
        }

        if (transform.name == "btn_returnToGame")
        {
            GamePlayGUIView.instance.PressesUnPause();    
        }

        if (transform.name == "btn_mainMenu")
        {
            // Time.timeScale persists across scene loads, so it is restored first to keep the menu
            // from starting frozen at 0 after a pause.
            GamePlayProcess.instance.UnPauseGame();
            LevelManager.instance.LoadRootScene();    
        }

        if (transform.name == "btn_retryGame")
        {
            GamePlayGUIView.instance.PressesUnPause();
            // Unpausing first hides the pause window and restores the time scale before the level
            // reloads.
            LevelManager.instance.RetryLevel();    
        }

        if (transform.name == "btn_playNext")
        {
            GamePlayGUIView.instance.PressesUnPause();
            LevelManager.instance.LoadNextLevel();    
        }

        if (transform.name == "btn_zoomOut")
        {
            ZoomOut.instance.SwitchZoom();

        }
    }
}
