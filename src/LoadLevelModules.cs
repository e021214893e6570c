/*
 * Builds the gameplay level in Start by instantiating prefabs from Resources in a fixed order:
 * modules, the gameplay UI, the player Player_1, the follow camera and the projectors. The order
 * matters because the camera is aimed at a child of the player that was just loaded, and the
 * projectors pass their grid projector to GridColorChanger. Each loader checks that the resource
 * exists before instantiating it, so a missing prefab leaves its field null; only some of the
 * loaders log an error.
 */
using UnityEngine;

public class LoadLevelModules : MonoBehaviour
{
    public static LoadLevelModules instance;
    private GameObject player = null;
    private GameObject grid = null;
    private GameObject modules = null;
    private GameObject sides = null;
    private GameObject projectors = null;
    private GameObject gamePlayCamera = null;
    private GameObject gamePlayGui = null;

    public void LoadLevel()
    {

        LoadModules();
        LoadGamePlayeGui();
        LoadPlayer("Player_1");
        LoadCamera();
        LoadProjectors();

    }
    private void LoadCamera()
    {
        if (Resources.Load("GamePlayCamera"))
        {
            gamePlayCamera = Instantiate(Resources.Load("GamePlayCamera", typeof(GameObject))) as GameObject;

            if (player)
            {
                // The camera follows the cameraTarget object under the player's Sides child, not
                // the player root.
                GameObject target = player.transform.FindChild("Sides/cameraTarget").gameObject;
                gamePlayCamera.GetComponent<SmoothFollowCSharp>().target = target.transform;
            }
            else
            {
                Debug.LogError("player is NULL");
            }

        }
    }
    private void LoadModules()
    {
        if (Resources.Load("Modules"))
        {
            modules = Instantiate(Resources.Load("Modules", typeof(GameObject))) as GameObject;
        }
    }
    private void LoadGamePlayeGui()
    {
        if (Resources.Load("GamePlayUI"))
        {
            gamePlayGui = Instantiate(Resources.Load("GamePlayUI", typeof(GameObject))) as GameObject;
        }
        else 
        {
            Debug.LogError("Resources.Load(\"GamePlayUI\") ERROR");
        }
    }
    /// <summary>
    /// Returns null before LoadLevel has run, or if the player prefab could not be loaded.
    /// </summary>
    public GameObject GetPlayer()
    {
        return player;
    }
    
    private void LoadPlayer(string playerName)
    {

        if (Resources.Load(playerName))
        {
            player = Instantiate(Resources.Load(playerName, typeof(GameObject))) as GameObject;
            // Lifts the player by its height divided by 1.8: for a scale of 1, to y ≈ 0.556.
            player.transform.position = new Vector3(0, player.transform.localScale.y/1.8f, 0);
        }

    }
    private void LoadProjectors()
    {
        if (Resources.Load("GamePlayProjectors"))
        {
            projectors = Instantiate(Resources.Load("GamePlayProjectors", typeof(GameObject))) as GameObject;
            projectors.transform.position = Vector3.zero;

            if (projectors.transform.Find("Grid Projector"))
            {
            GameObject GridProj = projectors.transform.Find("Grid Projector").gameObject;
            // Relies on GridColorChanger.instance having been set in that object's Awake.
            GridColorChanger.instance.SeGridProjector(GridProj);
            }
            else 
            {
                Debug.LogError("cant get transform find in " + projectors.name);
            }
        }
        else 
        {
            Debug.LogError("cant load projectors");
        }
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        LoadLevel();
    }
}
