/*
 * Builds the level-select strip each time it is enabled. It clears this object's children and
 * instantiates an unlocked or locked item prefab for each level, named and labelled with its
 * number. The NGUI UIGrid lays them out, and after half a second the strip centres on the last
 * unlocked level's item. Disabling destroys the items again. GetCenterItemName gives GUI_view the
 * centred item's name, which is the level number to load.
 */
using UnityEngine;
using System.Collections;

public class SelectLevelGrid : MonoBehaviour
{
	public static SelectLevelGrid instance;


    GameObject LevelSelectGridItems = null;
    UIGrid uiGrid;
    Transform centerOn = null;
    UICenterOnChild uiCenterOnChild = null;

    public void LoadLevelItems()
    {
        if (!LevelManager.instance)
        {
            return;    
        }

        if (LevelSelectGridItems == null)
        {
            Debug.LogError("LevelSelectGridItems == null");
            return;
        }

        WELTARIO.Trans.KillChilds(LevelSelectGridItems);

        int levelCount = LevelManager.instance.GetLevelCount();


        for (int i = 0; i < levelCount; i++)
        {
            // check is it unlocked?
            bool isUnlocked = false;


            // Every level up to and including the last unlocked index gets the unlocked prefab, so
            // a last unlocked level of 2 unlocks items 0, 1 and 2. GetLastUnlockedLevel rereads
            // PlayerPrefs on each pass.
            if (i <= LevelManager.instance.GetLastUnlockedLevel())
            {
                isUnlocked = true;    
            }

            LoadOneLevelItem(i, isUnlocked);  
        }
    }

    private void PositionItems()
    {
        if (!uiGrid)
        {
            SetUIGrid();   
        }

        if (uiGrid)
        {
            uiGrid.repositionNow = true;    
            uiGrid.Reposition();
        }
        else
        {
            Debug.LogError("uigrid == NULL");    
        }
    }

    private Transform RefreshLastLevelItemUnblocked()
    {
        // Finds the item by its name, the level number as text, among this object's children,
        // which is where LoadOneLevelItem parents them.
        return this.transform.FindChild(LevelManager.instance.GetLastUnlockedLevel().ToString());
    }

    private void LoadOneLevelItem(int numLevel, bool isUnlocked)
    {
        GameObject newSlot;

        if (isUnlocked)
        {
            newSlot = Instantiate(Resources.Load("LevelSelectItemUnlocked", typeof(GameObject))) as GameObject;
        }
        else
        {
             newSlot = Instantiate(Resources.Load("LevelSelectItemLocked", typeof(GameObject))) as GameObject;    
        }
       

        newSlot.GetComponentInChildren<UILabel>().text = numLevel.ToString();
        // The name doubles as the level number that GetCenterItemName and
        // RefreshLastLevelItemUnblocked read back.
        newSlot.transform.name = numLevel.ToString();

        newSlot.transform.parent = LevelSelectGridItems.transform;
        // Local position and scale are reset after parenting so the prefab's world values don't
        // carry over; the grid then sets the positions.
        newSlot.transform.localPosition = Vector3.zero;
        newSlot.transform.localScale = new Vector3(1 ,1 ,1);
    }

    public string GetCenterItemName()
    {
        if (!uiCenterOnChild)
        {
            SetUIChild();    
        }

        return uiCenterOnChild.centeredObject.name;
    }

    private void SetUIGrid()
    {
        uiGrid = LevelSelectGridItems.GetComponent<UIGrid>();    
    }

    private void SetUIChild()
    {
        uiCenterOnChild = LevelSelectGridItems.GetComponent<UICenterOnChild>();    
    }

    void Awake()
    {
        instance = this;

        LevelSelectGridItems = transform.gameObject;
        if (!LevelSelectGridItems)
        {
            Debug.LogError("LevelSelectGridItems == null");
            return;
        }

        SetUIGrid();
        SetUIChild();
    }

    // Use this for initialization
    void Start () {
	
	}

    IEnumerator CenterOnLast()
    {
        centerOn = RefreshLastLevelItemUnblocked();

        // The wait runs on scaled time, so centring is held back while the game sits at a time
        // scale of 0.
        yield return new WaitForSeconds(0.5f);

        if (uiCenterOnChild)
        {
            uiCenterOnChild.CenterOn(centerOn); 
            uiGrid.Reposition(); 
        }
        else
        {
            Debug.LogError("UICenterOnChild NULL");    
        }

    }
    	
    void OnEnable()
    {
        if (!LevelManager.instance)
        {
            Debug.LogError("level manager is NULL");
            return;    
        }

        LoadLevelItems();

        PositionItems();

        // Order matters: the items must exist and be laid out before the coroutine finds and
        // centres on the last unlocked one.
        StartCoroutine(CenterOnLast());
    }

    void OnDisable()
    {
        WELTARIO.Trans.KillChilds(LevelSelectGridItems);    
    }
}
