/*
 * Holds the pause state and step counts for a play session. PauseGame records the current
 * Time.timeScale and sets it to 0, and UnPauseGame puts the recorded value back. StartProcess
 * zeroes both step counters.
 */
using UnityEngine;

public class GamePlayProcess : MonoBehaviour
{
    public static GamePlayProcess instance;

    private int stepCounter = 0;
    private int wrongStep = 0;
    private float timer = 0;

    void Awake()
    {
        instance = this;    
    }

    // Use this for initialization
    void Start () 
    {
        // Recording the scale at Start means an unpause before any pause restores the scene's
        // initial scale rather than 0.
        defaultTimescele = Time.timeScale;

    }

    public void StartProcess()
    {
        stepCounter = 0;
        wrongStep = 0;
        StartTimer();    
    }

    public void AddStep()
    {
        stepCounter++;
    }

    public void AddWrongStep()
    {
        wrongStep++;    
    }

    private float defaultTimescele = 0;

    public void PauseGame()
    {
        defaultTimescele = Time.timeScale;
        Time.timeScale = 0;
    }

    public void UnPauseGame()
    {
        Time.timeScale = defaultTimescele;
    }

    private void StartTimer()
    {

    }

    // Update is called once per frame
    void Update () {
	
	}
}
