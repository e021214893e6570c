/*
 * Turns arrow keys and on-screen buttons into four direction events. Update checks whether each
 * arrow key went down this frame and calls the same OnPressed methods the GUI buttons use. Each of
 * those raises its event for any subscribers, then plays a direction sound if Sounds exists. Space
 * calls SwitchZoom on ZoomOut.
 */
using UnityEngine;
using TeamUtility.IO;

public class InputController : MonoBehaviour
{
    public static InputController instance;

    public delegate void InputEvent();

    public event InputEvent Forward;
    public event InputEvent Back;
    public event InputEvent Left;
    public event InputEvent Right;


    void Awake()
    {
        instance = this;    

    }

    public void OnPressedForward()
    {
        // The null check skips raising the event when nothing has subscribed; the sound still
        // plays either way.
        if (Forward != null)
        {
            Forward();
        }

        if (Sounds.instance)
        {
            Sounds.instance.PlayMoveUP();
        }
    }

    public void OnPressedBack()
    {     
        if (Back != null)
        {
            Back();
        }

        if (Sounds.instance)
        {
            Sounds.instance.PlayMoveDown();
        }
    }

    public void OnPressedRight()
    {
        if (Right != null)
        {
            Right();    
        }

        if (Sounds.instance)
        {
            Sounds.instance.PlayMoveRight();
        }
    }

    public void OnPressedLeft()
    {
        if (Left != null)
        {
            Left();
        }

        if (Sounds.instance)
        {
            Sounds.instance.PlayMoveLeft();
        }
    }

    void Update()
    {
        // Each key is checked on its own, so two arrows pressed in the same frame raise both
        // events in this order: right, left, forward, back.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            OnPressedRight();    
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            OnPressedLeft();    
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            OnPressedForward();    
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            OnPressedBack();    
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (ZoomOut.instance)
            {
                ZoomOut.instance.SwitchZoom();    
            }
            else
            {
                Debug.LogError("ZoomOut.instance == null");    
            }

        }
    }
	
}
