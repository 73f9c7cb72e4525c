using UnityEngine;

public class FriendsHelpWindowManager : MonoBehaviour
{
    public tk2dTextMesh friendText;

    public long friendId;

    /// <summary>
    /// Shows and keeps the id of the friend the window is opened for.
    /// </summary>
    public void UpdateComtent(long id)
    {
        friendId = id;
        friendText.text = id.ToString();
    }
}
