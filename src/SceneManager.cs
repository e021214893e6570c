/*
 * Maps short scene keys to scene names and, on start, loads the scene registered as RootGUI. The
 * map is filled in Start, so a lookup before then finds it empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneManager : MonoBehaviour
{
    public static SceneManager instance;
    Dictionary<string, string> scenesDict = new Dictionary<string, string>();
    private void Awake()
    {

        instance = this;

    }
    private void SetupScenes() 
    {
        scenesDict.Add("Splash", "Scene_Splash");
        scenesDict.Add("RootGUI", "Scene_RootGUI");
        scenesDict.Add("GamePLay", "Scene_GamePlay");
    }
    // Use this for initialization
    void Start()
    {
        SetupScenes();
        Application.LoadLevel(scenesDict["RootGUI"]);

    }

    // Update is called once per frame
    void Update()
    {
    }
}
