/*
 * Owns the in-game windows and forwards button presses. The Show and Hide methods toggle the four
 * assigned window objects. The pause calls pair a window toggle with GamePlayProcess changing the
 * time scale, and direction presses go to InputController. Start hides all four windows, then
 * shows the mini help only on level 0, and skips that check when no LevelManager exists.
 */
using UnityEngine;

public class GamePlayGUIView : MonoBehaviour
{
	public static GamePlayGUIView instance;

    public GameObject nextLevelWnd = null;
    public GameObject pauseWnd = null;
    public GameObject finalWnd = null;
    public GameObject miniHelpWnd = null;

    public void ShowMiniHelp()
    {
        if (miniHelpWnd)
        {
            miniHelpWnd.SetActive(true);    
        }
        else
        {
            Debug.LogError("finalWnd is null");
        }
    }

    public void HideMiniHelp()
    {
        if (miniHelpWnd)
        {
            miniHelpWnd.SetActive(false);    
        }
        else
        {
            Debug.LogError("finalWnd is null");
        }
    }

    public void HideFinalWnd()
    {
        if (finalWnd)
        {
            finalWnd.SetActive(false);    
        }
        else
        {
            Debug.LogError("finalWnd is null");
        }
    }

    public void ShowFinalWnd()
    {
        if (finalWnd)
        {
            finalWnd.SetActive(true);    
        }
        else
        {
            Debug.LogError("finalWnd is null");
        }
    }

    public void ShowNextLevelWnd()
    {
        if (nextLevelWnd)
        {
            nextLevelWnd.SetActive(true);    
        }
        else
        {
            Debug.LogError("nextLevelWnd is null");
        }
    }

    public void HideNextLevelWnd()
    {
        if (nextLevelWnd)
        {
            nextLevelWnd.SetActive(false);    
        }
        else
        {
            Debug.LogError("nextLevelWnd is null");
        }
    }

    public void ShowPauseWnd()
    {
        if (pauseWnd)
        {
            pauseWnd.SetActive(true);    
        }
        else
        {
            Debug.LogError("pause wnd is null");
        }

    }

    public void HidePauseWnd()
    {
        if (pauseWnd)
        {
            pauseWnd.SetActive(false);    
        }
        else
        {
            Debug.LogError("pause wnd is null");
        }
    }

    /// <summary>
    /// PauseGame saves the current time scale before zeroing it, so unpausing restores whatever
    /// scale was in effect.
    /// </summary>
    public void PressedPause()
    {
        ShowPauseWnd();
        GamePlayProcess.instance.PauseGame();
    }

    /// <summary>
    /// The retry and next-level buttons also call this, so those loads start with the saved time
    /// scale restored and the pause window hidden.
    /// </summary>
    public void PressesUnPause()
    {
        HidePauseWnd();
        GamePlayProcess.instance.UnPauseGame();
    }

    /// <summary>
    /// Screen up means forward: this raises InputController's Forward event, the same as the up
    /// arrow key.
    /// </summary>
    public void PressedUp()
    {
        InputController.instance.OnPressedForward();
    }

    public void PressedDown()
    {
        InputController.instance.OnPressedBack();
    }

    public void PressedLeft()
    {
        InputController.instance.OnPressedLeft();
    }

    public void PressedRight()
    {
        InputController.instance.OnPressedRight();
    }

    // Use this for initialization
    void Start ()
    {
        HidePauseWnd();
        HideNextLevelWnd();
        HideFinalWnd();
        HideMiniHelp();

        // With no LevelManager the level number can't be read, so the mini help stays hidden.
        if (!LevelManager.instance)
        {
            return;    
        }

        // if level == zero show mini help
        if (LevelManager.instance.GetCurrentLevel() == 0)
        {
            ShowMiniHelp();    
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Awake()
    {
        instance = this;    
    }
}
