/*
 * Tracks which level is playing and how far the player has unlocked, and loads level scenes by
 * number. Scene names are Level_ plus the number, and progress persists in PlayerPrefs under
 * lastUnlockedLevel. DontDestroyOnLoad keeps the instance alive across scene changes.
 * UnlockNextLevel advances progress and shows the next-level or final window. LoadLevel refuses
 * numbers above the unlocked one unless the debug flag is set.
 */
using UnityEngine;
using System;

public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);    
    }

    public bool isDebugModeLevelsUnloked = false;

    public bool isADemo = false;

    private int currentLevel = 0;
    private int nextLevel = 1;
    private int lastUnlockedLevel = 0;


    public int LevelsInDemo = 31;

    public int GetNextLevel()
    {
        return nextLevel;    
	}

    public int GetCurrentLevel()
    {
        return currentLevel;    
    }

    private void RefreshUnlockData()
    {
        // Passing the field as the default keeps the in-memory value when nothing has been saved
        // yet.
        lastUnlockedLevel = PlayerPrefs.GetInt("lastUnlockedLevel", lastUnlockedLevel);
    }

    private void SetupDemo()
    {
        if (isADemo)
        {
            levelCount = LevelsInDemo;    
        }
    }
   
    
	// Use this for initialization
	void Start () 
    {
        RefreshUnlockData();
        SetupDemo();

        // Shows the blog button once progress reaches the last demo level: with 31 demo levels,
        // that is level 30 or later.
        if (this.lastUnlockedLevel >= LevelsInDemo - 1)
        {
            GUI_view.instance.GotoBlogShow();    
        }

	}
	
    public void UnlockNextLevel()
    {
        // Levels are numbered from 0, so with 44 levels the last is 43. Finishing it shows the
        // final window instead of unlocking anything.
        if (currentLevel == levelCount - 1)
        {
            // no next level -> show finished window
            if (GamePlayGUIView.instance)
            {
                GamePlayGUIView.instance.ShowFinalWnd();    
            }
            else
            {
                Debug.LogError("GamePlayGUIView == null");    
            }

            return;    
        }



        nextLevel = currentLevel + 1;

        // Saved progress only ever rises: finishing level 3 while 10 is unlocked leaves 10 stored.
        if (nextLevel >= lastUnlockedLevel)
        {
            lastUnlockedLevel = nextLevel;
            PlayerPrefs.SetInt("lastUnlockedLevel", lastUnlockedLevel);
        }

        if (GamePlayGUIView.instance)
        {
            GamePlayGUIView.instance.ShowNextLevelWnd();    
        }
        else
        {
            Debug.LogError("GamePlayGUIView.instance == null ");    
        }
    }

    public int GetLastUnlockedLevel()
    {
        RefreshUnlockData();

        if (isDebugModeLevelsUnloked)
        {
            // Debug mode reports every level as unlocked, e.g. 43 for 44 levels, without changing
            // saved progress.
            return levelCount - 1;    
        }

        return lastUnlockedLevel;    
    }

    public int GetLevelCount()
    {
        return levelCount;   
    }

    public void RetryLevel()
    {
        LoadLevel(currentLevel.ToString());    
    }

    public void LoadRootScene()
    {
        Application.LoadLevel("Scene_RootGUI");    
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void LoadNextLevel()
    {
        LoadLevel(nextLevel.ToString());
    }

    private string levelPrefix = "Level_";
    private int levelCount = 44;


    public void LoadLevel(string level)
    {
        // Stays at -1 when parsing fails, which the check below treats as unusable; negative
        // inputs are rejected the same way.
        int num = -1;

        try
        {
            num = Convert.ToInt32(level);    
        }
        catch (FormatException)
        {
            Debug.LogError("cant convert to int = " + level);  
        }

        // not convert
        if (num < 0)
        {
            return;    
        }

        if (num <= instance.lastUnlockedLevel || isDebugModeLevelsUnloked)
        {
            // currentLevel is set before loading so that RetryLevel and UnlockNextLevel in the new
            // scene work from this number.
            string path = levelPrefix + level;
            currentLevel = num;

            Application.LoadLevel(path);
        }
        else
        {
			Debug.LogError("not load level level is locked, loading is = " + level + "| last unlocked level = " + lastUnlockedLevel);    
        }

    }
}
