/*
 * Tints the projector's material with the cube's current up-face colour each time a roll starts.
 * SeGridProjector hands in the projector object, and its Projector component is fetched in Start.
 */
using UnityEngine;

public class GridColorChanger : MonoBehaviour
{
    public static GridColorChanger instance;
    private GameObject Grid = null;
    private Projector projector;
    public void SeGridProjector(GameObject projector)
    {
        Grid = projector;
    }
    private void SetProejctorComponent()
    {
        projector = Grid.GetComponent<Projector>();
    }
    void Awake()
    {
        instance = this;
    }
    void Start()
    {

        SetProejctorComponent();

    }
    public void OnStartMovement()
    {
        if (Grid != null)
        {
            if (!projector)
            {
                Debug.LogError("projector component is NULL");
                // If that earlier fetch failed, this roll gets no tint; later rolls use the newly
                // fetched component.
                SetProejctorComponent();
                return;
            }
            projector.material.color = Sides.instance.UpColor;

        }
        else 
        {
            Debug.LogError("obj null");
        }
    }
}
