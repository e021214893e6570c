/*
 * Rolls the player cube one cell per direction command, a quarter turn about one of its bottom
 * edges. Commands come from InputController's events or the Pressed methods and go through OnMove
 * handlers. These refuse while a roll runs, or while the wall flag for that side is set; picker
 * triggers raise and clear those flags through SetBlockMovement and CleanBlockMovement. A roll
 * drops a trail cell, tints the grid, shifts targetPoint to the pivot edge and runs DoRoll, which
 * snaps the cube, clears the busy flag and calls OnMovementFinish.
 */
using UnityEngine;
using System.Collections;

public class CubeMover : MonoBehaviour
{
    public static CubeMover instance;
    private GameObject playerObj = null;
    float overTimeMove = 0.5f;
    float overTimeRotate = 10f;
    /// <summary>
    /// Replaced in Start by the player's starting height; every finished roll puts the cube back at
    /// this height.
    /// </summary>
    float startY = 1f;
    float cubeSpeed = 1f;
    float cubeSize = 1f;
    private bool isBlockedRight = false;
    private bool isBlockedLeft = false;
    private bool isBlockedForward = false;
    private bool isBlockedBack = false;
    /// <summary>
    /// Busy flag: each Rotate method sets it before starting its coroutine, and the end of DoRoll
    /// clears it, so only one roll runs at a time.
    /// </summary>
    private bool ismoving = false;
    /// <summary>
    /// Pivot marker, found as the child named targetpoint. It sits at the cube centre between rolls
    /// and is moved to a bottom edge just before one.
    /// </summary>
    private GameObject targetPoint = null;
    /// <summary>
    /// Reset request that waits for the current roll to finish; see CheckResetPosition.
    /// </summary>
    private bool isNeedRezet = false;

    //======================================================================
    //======= PUBLIC BAGIN
    //======================================================================

    private void Subscribe()
    {
        if (!InputController.instance)
        {
            Debug.LogError("Cube mover subscribe ERROR: InputController.instance == NULL");
        }
        InputController.instance.Forward += (OnMoveForward);
        InputController.instance.Back += (OnMoveBack);
        InputController.instance.Left += (OnMoveLeft);
        InputController.instance.Right += (OnMoveRight);
    }
    public void SetPlayer(GameObject player)
    {
        playerObj = player;

        // If the child is missing, targetPoint keeps its previous value and only an error is
        // logged.
        if (player.transform.FindChild("targetpoint"))
        {
            targetPoint = player.transform.FindChild("targetpoint").gameObject;
        }
        else 
        {
            Debug.LogError("cant find target point");
        }


     
    }
    private bool CheckPlayer()
    {
        if (playerObj)
        {
            return true;
        }
 
        return false;
    }
    public Transform GetPlayerTransform()
    {
        // With no player, the mover's own transform stands in, moved to the origin.
        Transform nullTr = transform;

        if (!CheckPlayer())
        {
            nullTr.position=Vector3.zero;

            Debug.LogError("cant get player transform");
            return nullTr;
        }
        return playerObj.transform;
    }
    /// <summary>
    /// Called with the name of a picker that touched a wall; any name other than left, right,
    /// forward or back is ignored. The flag is a plain bool, so a single exit clears it even if two
    /// walls were touched.
    /// </summary>
    public void SetBlockMovement(string blockMove)
    {

        switch (blockMove)
        {
            case ("left"):
                isBlockedLeft = true;
                break;
            case ("right"):
                isBlockedRight = true;
                break;
            case ("forward"):
                isBlockedForward = true;
                break;
            case ("back"):
                isBlockedBack = true;
                break;

        }

    }
    public void CleanBlockMovement(string blockMove)
    {

        switch (blockMove)
        {
            case ("left"):
                isBlockedLeft = false;
                break;
            case ("right"):
                isBlockedRight = false;
                break;
            case ("forward"):
                isBlockedForward = false;
                break;
            case ("back"):
                isBlockedBack = false;
                break;

        }

    }
    /// <summary>
    /// Places the trail cell just above the bottom face before the roll starts: for a cube at y 0.5
    /// with scale 1, the cell goes to y 0.1. Both the trail colour and the grid tint are read from
    /// Sides before this roll changes which faces point down and up.
    /// </summary>
    void OnStartMovement()
    {
        Vector3 vect3 = playerObj.transform.position;
        vect3 = new Vector3(vect3.x, vect3.y - playerObj.transform.localScale.y/2 + 0.1f, vect3.z);
        TrailGenerator.instance.InstanceCell(vect3);

        GridColorChanger.instance.OnStartMovement();
    }
    /// <summary>
    /// The pending position reset is applied last, after GameObjectMover has already been given the
    /// player transform.
    /// </summary>
    void OnMovementFinish()
    {

        if (GUIgamePlayChanger.instance)
        {
            GUIgamePlayChanger.instance.RefreshAll();
        }
        else 
        {
            Debug.LogError("GUIgamePlayChanger == null");
        }
        if (GameObjectMover.instance)
        {
             GameObjectMover.instance.MoveMe(playerObj.transform);
        }
        else 
        {
            Debug.LogError("GameObjectMover == null");
        }

        CheckResetPosition();

    }
    void OnMoveForward()
    {
        // Guard order: a player must exist, no roll may be running and this side must not be
        // blocked; only then are the trail and the roll started. The other three handlers follow
        // the same order.
        if (!CheckPlayer()){return;}
        if (!CheckMoveAllow()) { return; }
        if (isBlockedForward) { return; }
        OnStartMovement();
        RotateFwd();
    }
    void OnMoveBack()
    {
        if (!CheckPlayer()) { return; }
        if (!CheckMoveAllow()) { return; }
        if (isBlockedBack) { return; }
        OnStartMovement();
        RotateBack();
    }
    void OnMoveLeft()
    {
        if (!CheckPlayer()) { return; }
        if (!CheckMoveAllow()) { return; }
        if (isBlockedLeft) { return; }
        OnStartMovement();
        RotateLeft();
    }
    void OnMoveRight()
    {
        if (!CheckPlayer()) { return; }
        if (!CheckMoveAllow()) { return; }
        if (isBlockedRight) { return; }
        OnStartMovement();
        RotateRight();
    }
    private bool CheckMoveAllow() 
    {
        if (ismoving) 
        {
            return false;
        }

        return true;
    }

    //======================================================================
    //======= PUBLIC END
    //======================================================================


    //======================================================================
    //======= PRIVATE BAGIN
    //======================================================================

    void RotateRight()
    {
        ismoving = true;
        // Moves the pivot from the cube centre to the bottom edge on the right, by (+0.5, -0.5, 0)
        // for a unit cube. Update keeps targetPoint's rotation at identity, so Translate follows
        // world axes.
        targetPoint.transform.Translate(cubeSize / 2, -cubeSize / 2, 0);
        StartCoroutine(DoRoll(targetPoint.transform.position, -Vector3.forward, 90f, cubeSpeed));
    }
    void RotateLeft()
    {
        ismoving = true;
        targetPoint.transform.Translate(-cubeSize / 2, -cubeSize / 2, 0);
        StartCoroutine(DoRoll(targetPoint.transform.position, Vector3.forward, 90f, cubeSpeed));

    }
    void RotateFwd()
    {
        ismoving = true;
        targetPoint.transform.Translate(0, -cubeSize / 2, cubeSize / 2);
        StartCoroutine(DoRoll(targetPoint.transform.position, Vector3.right, 90f, cubeSpeed));
    }
    void RotateBack()
    {
        ismoving = true;
        targetPoint.transform.Translate(0, -cubeSize / 2, -cubeSize / 2);
        StartCoroutine(DoRoll(targetPoint.transform.position, -Vector3.right, 90f, cubeSpeed));
    }
    private IEnumerator DoRoll(Vector3 aroundPoint, Vector3 axis, float aAngle, float aDuration)
    {
        // With cubeSpeed 1 this gives 30 steps of 3 degrees each. Each wait resumes on a later
        // frame at the earliest, so a roll takes at least 30 frames.
        var tSteps = Mathf.Ceil(aDuration * 30);
        var tAngle = aAngle / tSteps;
        for (var i = 1; i <= tSteps; i++)
        {
            playerObj.transform.RotateAround(aroundPoint, axis, tAngle);
            yield return new WaitForSeconds(0.0033333f);
        }
        // Returns the pivot to the cube centre and removes drift built up over the steps. The
        // height goes back to startY and each Euler angle is rounded to a multiple of 90, so
        // 89.998 becomes 90.
        targetPoint.transform.position = playerObj.transform.position;
        Vector3 pos = playerObj.transform.position;
        pos.y = startY;
        playerObj.transform.position = pos;
        Vector3 vec = playerObj.transform.eulerAngles;
        vec.x = Mathf.Round(vec.x / 90f) * 90f;
        vec.y = Mathf.Round(vec.y / 90f) * 90f;
        vec.z = Mathf.Round(vec.z / 90f) * 90f;
        playerObj.transform.eulerAngles = vec;

        ismoving = false;
        OnMovementFinish();
    }

    //======================================================================
    //======= PRIVATE END
    //======================================================================

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The player is the root of this object's hierarchy; startY is captured before any roll can
    /// change it.
    /// </summary>
    void Start()
    {

        SetPlayer(transform.root.gameObject);
        startY = playerObj.transform.position.y;
        Subscribe();

    }
    // Update is called once per frame
    void Update()
    {

        // Keeps the pivot unrotated while the cube turns, which the Rotate methods rely on to get
        // world-aligned offsets.
        if (targetPoint != null)
        {
            targetPoint.transform.rotation = Quaternion.identity;
        }
        else 
        {
            Debug.LogError("no target point");
        }

    }
    /// <summary>
    /// These entry points call the same handlers as the input events, so the same guards apply.
    /// </summary>
    public void PressedUp()
    {
        
        OnMoveForward();
    
    }
    public void PressedDown()
    {
        
        OnMoveBack();

    }
    public void PressedLeft()
    {
       
        OnMoveLeft();

    }
    public void PressedRight()
    {
        OnMoveRight();
    
    }

    /// <summary>
    /// Recentres the cube on x and z while keeping its height, once per request.
    /// </summary>
    private void CheckResetPosition()
    {
        if (!isNeedRezet) 
        {
            return;
        }
        playerObj.transform.position = 
            new Vector3(0, playerObj.transform.position.y, 0);
        isNeedRezet = false;
    }
    public void SetNeedReset()
    {
        isNeedRezet = true;
    }

}
