/*
 * Tracks the last direction pressed and which numbered face is down. In Start it subscribes to
 * InputController's four direction events, each of which stores a LastPressedDirection that
 * GridLightMover polls every frame. It also subscribes to CollideListener's Enter event, whose
 * parent transform name is parsed as the number of the face now down.
 */
using UnityEngine;
/// <summary>
/// Parameterless event signature.
/// </summary>
public delegate void InputEvent();

public enum LastPressedDirection 
{
    forward = 0,
    back = 1,
    left = 2,
    right = 3
}

public class SidesOrientation : MonoBehaviour
{

    public static SidesOrientation instance;
    private GameObject player = null;
    /// <summary>
    /// Defaults to forward, value 0, until a direction is pressed.
    /// </summary>
    private LastPressedDirection lastPressedDir;
    /// <summary>
    /// Stays 0 until the first contact whose parent name parses as a number.
    /// </summary>
    int currentSideDown = 0;

    //======================================================================
    //======= PUBLIC METHODS BEGIN
    //======================================================================
    public void SetPlayer(GameObject myPlayer)
    { 
        player = myPlayer; 
    }

    //======================================================================
    //======= PUBLIC METHODS END
    //======================================================================

    int ParseName(string value)
    {
        int i = 0;
        int.TryParse(value, out i);
        return i;
    
    }

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Each missing event source is logged and skipped on its own, so the other one can still be
    /// subscribed.
    /// </summary>
    void Subscribe()
    {
        if (!CollideListener.instance)
        {
            Debug.LogError("Sides orientation ERROR: !CollideListener.instance == NULL");
        }
        else
        {
            CollideListener.instance.Enter += (OnEnterCollide);
        }

        if (InputController.instance != null)
        {
            InputController.instance.Forward += (OnMoveForward);
            InputController.instance.Back += (OnMoveBack);
            InputController.instance.Left += (OnMoveLeft);
            InputController.instance.Right += (OnMoveRight);
        }
        else 
        {
            Debug.LogError("InputController.instance == null");
        }
        
    }
    void OnMoveForward() 
    {
        lastPressedDir=LastPressedDirection.forward;
    }
    void OnMoveBack() 
    {
        lastPressedDir = LastPressedDirection.back;
    }
    void OnMoveLeft()
    {
        lastPressedDir = LastPressedDirection.left;
    }
    void OnMoveRight()
    {
        lastPressedDir = LastPressedDirection.right;
    }

    /// <summary>
    /// root is the listener's parent transform. A parent named 3 sets the down side to 3; a name
    /// that is not a number logs an error and keeps the previous value.
    /// </summary>
    void OnEnterCollide(Collider other, Transform root)
    {
        int downSide = 0;
        bool result = int.TryParse(root.name, out downSide);

        if (result)
        {
            SetCurrentDownSide(downSide);
        }
        else
        {
            Debug.LogError("Attempted conversion of '{0}' failed." + root.name);
        }
    }
    void SetCurrentDownSide(int downSide)
    {
        currentSideDown = downSide;
    }

    // Use this for initialization
    void Start()
    {

        SetPlayer(transform.root.gameObject);
        Subscribe();

    }
    public LastPressedDirection GetPressedDirection()
    {
        return lastPressedDir;
    }
}
