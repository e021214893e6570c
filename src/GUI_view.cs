/*
 * Drives the main menu. On Start it collects every child under a Windows child into a name-keyed
 * map, shows Wnd_Root and hides the blog button. The Pressed methods switch to a named window by
 * hiding all children of Windows and activating the one asked for. PressedPlay reads the centred
 * item's name from SelectLevelGrid and hands it to LevelManager as the level number. The static
 * instance lets LevelManager show the blog button.
 */
using UnityEngine;
using TeamUtility.IO;
using System.Collections.Generic;

public class GUI_view : MonoBehaviour 
{
    public static GUI_view instance;

    public GameObject GotoBlog = null;


    public void GotoBlogClick()
    {
        Debug.Log("goto blog clicked");
        Application.OpenURL("http://studio-blog.example/");    
    }

    public void GotoBlogShow()
    {
        if (GotoBlog)
        {
            GotoBlog.SetActive(true);    
        }
        else
        {
            Debug.LogError("goto blog game obj null");    
        }
    }

    public void GotoBlogHide()
    {
        if (GotoBlog)
        {
            GotoBlog.SetActive(false);    
        }
        else
        {
            Debug.LogError("goto blog game obj null");    
        }

    }

    public void PressedQuest()
    {
        ShowWindow("Wnd_Quest");    
    }

    public void PressedRush()
    {
        ShowWindow("Wnd_Rush");    
    }

    public void PressedScores()
    {
        ShowWindow("Wnd_Scores");    
    }

    public void PressedBack()
    {
        ShowWindow("Wnd_Root");    
    }

    public void PressedPlay()
    {
        // The grid names each item after its level number, so the centred object's name parses as
        // an int in LoadLevel.
        string currentLevelNum = SelectLevelGrid.instance.GetCenterItemName();
        LevelManager.instance.LoadLevel(currentLevelNum);    
    }


    #region Windows

    GameObject windowsRoot = null;
    string currentWindow = string.Empty;

    /// <summary>
    /// Keys are child names. Dictionary.Add throws on a name already present, so each window child
    /// needs a distinct name.
    /// </summary>
    Dictionary<string, GameObject> windowsDictionary = new Dictionary<string, GameObject>();

    private void SetupWindows()
    {
        if (!this.transform.Find("Windows"))
        {
            Debug.LogError("Cant find windows root");
            return;
        }

        windowsRoot = this.transform.Find("Windows").gameObject;

        List<Transform> childs = WELTARIO.Trans.GetChilds(windowsRoot);

        foreach (var trans in childs)
        {
            windowsDictionary.Add(trans.name, trans.gameObject);   
        }
    }

    private void ShowWindow(string windowName)
    {
        // exist
        if (windowsDictionary.ContainsKey(windowName))
        {
            // Every child of Windows is hidden, including ones not in the map, before the target
            // is activated, so only one window is left on.
            HideAll();

            windowsDictionary[windowName].gameObject.SetActive(true);
            currentWindow = windowName;
        }
        else
        {
            Debug.LogError("window = " + windowName + " not exist in windowsDictionary ");   
        }
    }

    private void HideAll()
    {
        // Uses windowsRoot as set by SetupWindows. This runs only after a successful key lookup,
        // which already requires SetupWindows to have filled the map.
        foreach (Transform trans in windowsRoot.transform)
        {
            trans.gameObject.SetActive(false);    
        }
    }

    #endregion

    // Use this for initialization
    void Start ()
    {
        SetupWindows();
        ShowWindow("Wnd_Root");

        GotoBlogHide();
	}

    void Awake()
    {
        instance = this;    
    }

    private void RefreshUI()
    {
        SetupWindows();
        ShowWindow("Wnd_Root");    
    }

    void OnEnable()
    {

    }

	// Update is called once per frame
	void Update ()
    {
	
	}
}
