/*
 * Decides when a level is done. Each waypoint handed to MinusWaypoint is deactivated, then the
 * scene is searched for any object still tagged WayPoint. Once none remain, the portal singleton
 * is asked to appear. FindGameObjectsWithTag only returns active objects, so deactivating before
 * the check is what lets the last waypoint count as gone.
 */
using UnityEngine;
using System.Linq;


public class EndLevelChecker : MonoBehaviour
{
    public static EndLevelChecker instance;

    void Awake()
    {
        instance = this;    
    }



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void MinusWaypoint(GameObject obj)
    {
        obj.SetActive(false);
        CheckLevelEnd();
    }

    public void CheckLevelEnd()
    {
        if (IsAnyWaypointExist())
        {
            return;    
        }

        ShowFinishedPortal();    
    }

    private void ShowFinishedPortal()
    {
        // animate portal
        if (EndLevelPortal.instance)
        {
            EndLevelPortal.instance.Show();    
        }
        else
        {
            Debug.LogError("EndLevelPortal == null");    
        }
    }

    public void EnteredFinishPortal()
    {
    }

    private void OnLevelFinish()
    {
        
    }

    

    private bool IsAnyWaypointExist()
    {
        if (GameObject.FindGameObjectsWithTag("WayPoint").Any())
        {
            return true;    
        }

        return false;
    }
}
