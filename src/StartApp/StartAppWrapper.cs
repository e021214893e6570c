/*
 * Declares an empty component type inside the StartApp namespace.
 */
using UnityEngine;

namespace StartApp {
    public class StartAppWrapper : MonoBehaviour {
    }
}
