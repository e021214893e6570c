/*
 * Tracks the colour facing each direction on the player cube, and which numbered face produced it.
 * Picker triggers pass a picker name (left, right, up, down, forward or back) and the numbered
 * face they touch to SetColor and SetCollidedSides. The face's number selects one of six face
 * objects found under the root in Start, and that object's material colour is read. Update puts
 * back the rotation from Start every frame, so this object keeps that orientation whatever its
 * parents do.
 */
using UnityEngine;

public class Sides : MonoBehaviour
{
    public static Sides instance;
    Quaternion startQuaternion;
    /// <summary>
    /// Each colour is (0,0,0,0) until its picker first touches a face. GridColorChanger reads
    /// UpColor and TrailGenerator reads DownColor.
    /// </summary>
    public Color LeftColor = new Color();
    public Color RightColor = new Color();
    public Color ForwardColor = new Color();
    public Color BackColor = new Color();
    public Color UpColor = new Color();
    public Color DownColor = new Color();

    /// <summary>
    /// The last face each picker touched; nothing in this class clears these.
    /// </summary>
    public GameObject leftSideCollided = null;
    public GameObject rightSideCollided = null;
    public GameObject upSideCollided = null;
    public GameObject downSideCollided = null;
    public GameObject forwardSideCollided = null;
    public GameObject backSideCollided = null;

    /// <summary>
    /// Public, but overwritten in Start by SetupSidesGOs.
    /// </summary>
    public GameObject side1 = null;
    public GameObject side2 = null;
    public GameObject side3 = null;
    public GameObject side4 = null;
    public GameObject side5 = null;
    public GameObject side6 = null;

    /// <summary>
    /// Names 1 to 6 select side1 to side6; any other name gives white.
    /// </summary>
    private Color GetColorFromOneSide(GameObject collided)
    {

        switch (collided.name)
        {
            case ("1"):
                return GetColorFromGO(side1);

            case ("2"):
                return GetColorFromGO(side2);

            case ("3"):
                return GetColorFromGO(side3);

            case ("4"):
                return GetColorFromGO(side4);

            case ("5"):
                return GetColorFromGO(side5);

            case ("6"):
                return GetColorFromGO(side6);
        }

        return Color.white;
    }
    private void SetupSidesGOs()
    {
        // FindChild looks only at the root's direct children, so these need direct children of the
        // root named 1 to 6.
        side1 = transform.root.FindChild("1").gameObject;
        side2 = transform.root.FindChild("2").gameObject;
        side3 = transform.root.FindChild("3").gameObject;
        side4 = transform.root.FindChild("4").gameObject;
        side5 = transform.root.FindChild("5").gameObject;
        side6 = transform.root.FindChild("6").gameObject;

    }
    /// <summary>
    /// A null object gives white. An object without a renderer logs an error and returns clr's
    /// initial value.
    /// </summary>
    private Color GetColorFromGO(GameObject obj)
    {
        Color clr = new Color(255, 255, 255, 255);
       
        if (!obj) 
        {
            return Color.white;
        }
        if (obj.renderer)
        {
            // Reads the material's _Color property.
            clr = obj.renderer.material.GetColor("_Color");
        }
        else 
        {
            Debug.LogError("no renderer in: " + obj.name);
        }

        return clr;
    }
    //======================================================================
    //======= PUBLIC METHODS BEGIN
    //======================================================================
    public void SetCollidedSides(string pickerSideName, GameObject collidedSide)
    {
        // Picker names outside the six known sides are ignored; SetColor uses the same mapping.
        switch (pickerSideName)
        {
            case ("left"):
                leftSideCollided = collidedSide;
                break;
            case ("right"):
                rightSideCollided = collidedSide;
                break;
            case ("up"):
                upSideCollided = collidedSide;
                break;
            case ("down"):
                downSideCollided = collidedSide;
                break;            
            case ("forward"):
                forwardSideCollided = collidedSide;
                break;
            case ("back"):
                backSideCollided = collidedSide;
                break;
        }
    }
    public void SetColor(string pickerSideName, GameObject collidedSide)
    {
        
        switch (pickerSideName)
        {
            case ("left"):
                LeftColor = GetColorFromOneSide(collidedSide);
                break;
            case ("right"):
                RightColor = GetColorFromOneSide(collidedSide);
                break;
            case ("up"):
                UpColor = GetColorFromOneSide(collidedSide);
                break;
            case ("down"):
                DownColor = GetColorFromOneSide(collidedSide);
                break;
            case ("forward"):
                ForwardColor = GetColorFromOneSide(collidedSide);
                break;
            case ("back"):
                BackColor = GetColorFromOneSide(collidedSide);
                break;
        }
    }

    //======================================================================
    //======= PUBLIC METHODS END
    //======================================================================

    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start ()
    {

        startQuaternion = transform.rotation;
        SetupSidesGOs();
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.rotation = startQuaternion;
	}
}
