/*
 * Forwards each trigger entry to any Enter handlers, passing the entered collider and this
 * object's parent transform.
 */
using UnityEngine;


public delegate void CollideIvent (Collider other, Transform parent);


public partial class CollideListener : MonoBehaviour
{
    void OnTriggerEnter(Collider other) 
    {
        if(Enter != null) 
        {
            Enter(other, transform.parent);
        }
    }

}
