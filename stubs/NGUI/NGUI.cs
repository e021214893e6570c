// Stand-in for the four NGUI widgets the game uses: only the members it calls. There is no UI
// renderer: sprites, colours, sizes and labels are held, and the grid and carousel move children.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public Color color = Color.white;
    int width, height;

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UIGrid : MonoBehaviour
{
    public bool repositionNow;

    /// <summary>Lays the active children out in a row, one cell apart.</summary>
    public void Reposition()
    {
        int cell = 0;
        foreach (Transform child in transform)
            if (child.gameObject.activeInHierarchy)
                child.localPosition = new Vector3(cell++, 0, 0);
        repositionNow = false;
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject;

    /// <summary>Centres on that child: the carousel moves so that the child stands at its origin.
    /// (host) The same call stands for the player's swipe.</summary>
    public void CenterOn(Transform child)
    {
        centeredObject = child != null ? child.gameObject : null;
        if (child != null) transform.localPosition = -child.localPosition;
    }
}
