/*
 * Keeps a per-scene tally of steps, wrong steps and elapsed seconds, reachable through the static
 * instance set in Awake. Other code bumps the counts through AddStep and AddWrongStep and reads
 * them back through the getters.
 */
using UnityEngine;

public class Counters : MonoBehaviour
{
    public static Counters instance;

    private int steps = 0;
    private int wrongSteps = 0;
    /// <summary>
    /// Accumulates scaled frame time, so a time scale of 0 freezes it along with the game.
    /// </summary>
    private float fTimer = 0;

    public int GetTimer()
    {
        // Whole seconds since load or last reset, rounded to nearest, e.g. 12.6 gives 13.
        return System.Convert.ToInt32(Mathf.Round(fTimer));
    }

    public int GetSteps() 
    {
        return steps;
    }

    public int GetWrongSteps()
    {
        return wrongSteps;    
    }

    private void AllReset()
    {
        fTimer = 0;
        steps = 0;
        wrongSteps = 0;
    }

    public void AddStep()
    {
        steps++;    
    }

    public void AddWrongStep()
    {
        wrongSteps++;    
    }

    void Awake()
    {
        instance = this;    
    }

    void Update()
    {
        fTimer += Time.deltaTime;    
    }
}
