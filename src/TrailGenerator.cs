/*
 * Spawns a TrailCell prefab from Resources at the given position. It tints the first renderer
 * found on the prefab or its children with the cube's current down-face colour from Sides;
 * CubeMover calls it before each roll.
 */
using UnityEngine;

public class TrailGenerator : MonoBehaviour
{
    public static TrailGenerator instance;

    void Awake()
    {

        instance = this;
    }


    public void InstanceCell(Vector3 pos)
    {

        if (Resources.Load("TrailCell"))
        {
            GameObject obj = Instantiate(Resources.Load("TrailCell")) as GameObject;
            obj.transform.position = pos;
            obj.GetComponentInChildren<Renderer>().material.color = Sides.instance.DownColor;
        }
        else 
        {
            Debug.LogError("Resources.Load(\"TrailCell\") NUL");
        }
    }
}
