// Stand-in for 2D Toolkit (tk2d): UI items that the host clicks, and sprites and text meshes that
// keep what they would draw.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnClick;
    public event Action<tk2dUIItem> OnUpUIItem;

    /// <summary>
    /// A click made by the host: raises OnClick, then OnUpUIItem.
    /// </summary>
    public void Click()
    {
        OnClick?.Invoke();
        OnUpUIItem?.Invoke(this);
    }
}

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = Color.white;
    public string spriteName;

    public void SetSprite(string spriteName)
    {
        this.spriteName = spriteName;
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Vector3 scale = Vector3.one;
    public Color color = Color.white;
}

public static class tk2dUITime
{
    public static float deltaTime
    {
        get { return Time.deltaTime; }
    }
}
