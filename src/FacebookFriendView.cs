/*
 * Holds a friend's id and hands it back through getFriendId.
 */
using UnityEngine;

public class FacebookFriendView : MonoBehaviour
{
    public long friendId;

    public long getFriendId()
    {
        return friendId;
    }
}
