/*
 * Flashes a Projector's material in random colours. Start fills a list of seven Unity colours and
 * finds the Projector on this object. It then starts a coroutine that picks a colour at random and
 * applies it once per second until the component is disabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandpomColor : MonoBehaviour
{
	GameObject grid = null;

    Projector projector = null;

	// Use this for initialization
	void Start () 
	{
		SetupColors ();
        grid = this.transform.gameObject;

        SetProejctorComponent();

        StartCoroutine(ChangeColor());
	}

    private void RandomColors()
    {
        // Random.Range with int arguments excludes the upper bound, so indices run from 0 to 6 and
        // the same colour can come up twice in a row.
        currentColor = colors[Random.Range(0, colors.Count)];    
    }

    private void SetupColors()
    {
        colors.Add(Color.blue);
        colors.Add(Color.cyan);
        colors.Add(Color.gray);
        colors.Add(Color.green);
        colors.Add(Color.red);
        colors.Add(Color.white);
        colors.Add(Color.yellow);
	}

    List<Color> colors = new List<Color>();
    Color currentColor = new Color();


    private IEnumerator ChangeColor()
    {

        while (true)
        {
            RandomColors();
            projector.material.color = currentColor;

            
            // WaitForSeconds uses scaled time, so a time scale of 0 holds the current colour.
            yield return new WaitForSeconds(1);
        }
    }

    public void SeGridProjector(GameObject projector)
    {
        grid = projector;    
    }

    private void SetProejctorComponent()
    {
        projector = grid.GetComponent<Projector>();    
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }
}
