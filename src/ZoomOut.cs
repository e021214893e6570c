/*
 * Toggles the follow camera between its original height and a zoomed-out height of 10.
 * SetupComponent, run in Start, finds a SmoothFollowCSharp on the same object and saves its
 * height. Each SwitchZoom call flips isZoomed and writes either zoomOutHeight or that saved height
 * into the follow script.
 */
using UnityEngine;

public class ZoomOut : MonoBehaviour
{
    public static ZoomOut instance;
    SmoothFollowCSharp script;
    private bool isZoomed;
    private float zoomOutHeight = 10f;
    /// <summary>
    /// Stays 0 if no follow script is found; both setters then only log an error.
    /// </summary>
    private float originalGeight = 0f;

    public void SwitchZoom() 
    {
        isZoomed = !isZoomed;
        SetZoom();

        
    }
    private void SetZoom() 
    {
        if (isZoomed) 
        {
            ZoomOutCamera();
        
        }
        else
        {
            RestoreCamera();
        }
    }
    private void ZoomOutCamera() 
    {
        if (script)
        {
            script.height = zoomOutHeight;
        }
        else 
        {
            Debug.LogError("zoomout null");
        }
    }

    private void RestoreCamera()
    {
        if (script)
        {
            script.height = originalGeight;
        }
        else 
        {
            Debug.LogError("zoomout null");
        }
    }

    private void SetupComponent() 
    {
        if (transform.GetComponent<SmoothFollowCSharp>()) 
        {
            script = transform.GetComponent<SmoothFollowCSharp>();
            originalGeight = script.height;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        SetupComponent();
    }

    void Update()
    {
    }

}
