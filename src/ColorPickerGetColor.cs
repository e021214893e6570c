/*
 * Reports this picker's trigger contacts, using the picker's own object name as the side name.
 * Touching an object named wall_1x1 blocks that side in CubeMover until the contact ends. Touching
 * an object named 1 to 6 stores that face's colour and identity in Sides.
 */
using UnityEngine;

public class ColorPickerGetColor : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {

        if (other.name == "wall_1x1")
        {
            CubeMover.instance.SetBlockMovement(transform.name);
        }
        if (other.name == "1" || 
            other.name == "2" || 
            other.name == "3" || 
            other.name == "4" ||
            other.name == "5" ||
            other.name == "6"
            )
        {
            Sides.instance.SetColor(transform.name, other.gameObject);
            Sides.instance.SetCollidedSides(transform.name, other.gameObject);
        }
    }
    /// <summary>
    /// Only wall exits are handled, so Sides keeps the last face it was given after the contact
    /// ends.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.name == "wall_1x1")
        {
            CubeMover.instance.CleanBlockMovement(transform.name);
        }
    
    }
}
