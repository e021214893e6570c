/*
 * Shows on the five on-screen direction buttons which cube side faces each way. Start finds the
 * UISprite on each btn_ child and reads its colour. RefreshAll copies side names and colours from
 * the Sides singleton onto those sprites. Left, right, forward, back and up go to the left, right,
 * up, down and center buttons, so screen up stands for the forward side and the center button for
 * the top side.
 */
using UnityEngine;

public class GUIgamePlayChanger : MonoBehaviour 
{
    public static GUIgamePlayChanger instance;

    /// <summary>
    /// These colour fields are overwritten by GetColorsComponentBtns and again by
    /// GetSidesInformation, so their initial values only matter before Start.
    /// </summary>
    private Color leftColor = new Color(0, 0, 0, 0f);
    private Color rightColor = new Color();
    private Color upColor = new Color();
    private Color downColor = new Color();
    private Color centerColor = new Color();


    private UISprite upUiWidget = new UISprite();
    private UISprite downUiWidget = new UISprite();
    private UISprite leftUiWidget = new UISprite();
    private UISprite rightUiWidget = new UISprite();
    private UISprite centerUiWidget = new UISprite();



    private void SetSpriteBtns(string left, string right, string forward, string back, string up, string down)
    {
        leftUiWidget.spriteName = left;
        rightUiWidget.spriteName = right;
        upUiWidget.spriteName = forward;
        downUiWidget.spriteName = back;
        centerUiWidget.spriteName = up;
    }

    private void FixSizes(int size)
    {
        leftUiWidget.SetDimensions(size, size);
        rightUiWidget.SetDimensions(size, size);
        upUiWidget.SetDimensions(size, size);
        downUiWidget.SetDimensions(size, size);
        centerUiWidget.SetDimensions(size, size);
    }

    private void SetColorBtns()
    {
        if(upUiWidget != null && downUiWidget != null && leftUiWidget != null && rightUiWidget != null && centerUiWidget != null)
        {
            upColor.a = 255;
            downColor.a = 255;
            leftColor.a = 255;
            rightColor.a = 255;
            centerColor.a = 255;

            upUiWidget.color = upColor;
            downUiWidget.color = downColor;
            leftUiWidget.color = leftColor;
            rightUiWidget.color = rightColor;
            centerUiWidget.color = centerColor;
        }
        else
        {
            Debug.LogError("some widget is NULL");
        }
    }

    /// <summary>
    /// Only direct children are scanned, and only the exact names btn_down, btn_up, btn_left,
    /// btn_right and btn_center match. If a name repeats, the last matching child wins.
    /// </summary>
    private void GetColorsComponentBtns()
    {
        foreach (Transform childs in this.transform)
        {
            if (childs.name == "btn_down")
            {
                downUiWidget = childs.GetComponent<UISprite>();
            }

            if (childs.name == "btn_up")
            {
                upUiWidget = childs.GetComponent<UISprite>();
            }

            if (childs.name == "btn_left")
            {
                leftUiWidget = childs.GetComponent<UISprite>();
            }

            if (childs.name == "btn_right")
            {
                rightUiWidget = childs.GetComponent<UISprite>();
            }

            if (childs.name == "btn_center")
            {
                centerUiWidget = childs.GetComponent<UISprite>();
            }
        }


        // The sprites' current colours become the starting values; RefreshAll later replaces them
        // with colours from Sides.
        leftColor = leftUiWidget.color;
        rightColor = rightUiWidget.color;
        upColor = upUiWidget.color;
        downColor = downUiWidget.color;
        centerColor = centerUiWidget.color;
    }

    /// <summary>
    /// Returns before touching any button when SidesOrientation has no instance, leaving the
    /// previous names and colours in place.
    /// </summary>
    private void GetSidesInformation()
    {
        if (!SidesOrientation.instance)
        {
            Debug.LogError("SidesOrientation.instance == null");
            return;
        }

        string left = Sides.instance.leftSideCollided.transform.name;
        string right = Sides.instance.rightSideCollided.transform.name;
        string forward = Sides.instance.forwardSideCollided.transform.name;
        string back = Sides.instance.backSideCollided.transform.name;
        string up = Sides.instance.upSideCollided.transform.name;
        string down = Sides.instance.downSideCollided.transform.name;


        SetSpriteBtns(left, right, forward, back, up, down);

        leftColor = Sides.instance.LeftColor;
        rightColor = Sides.instance.RightColor;


        upColor = Sides.instance.ForwardColor;
        downColor = Sides.instance.BackColor;
        centerColor = Sides.instance.UpColor;
    }

    /// <summary>
    /// Order matters: GetSidesInformation fills the colour fields that SetColorBtns then writes
    /// onto the sprites.
    /// </summary>
    public void RefreshAll()
    {
        GetSidesInformation();
        SetColorBtns();
    }

    void Awake()
    {
        instance = this;    
    }

	// Use this for initialization
	void Start () 
	{
        // Until this runs, the widget fields hold the UISprite objects created at field
        // initialisation rather than the scene's buttons.
        GetColorsComponentBtns();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
