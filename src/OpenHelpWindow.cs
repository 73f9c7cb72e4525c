/*
 * On click, passes the friend id from this object's FacebookFriendView to the MenuManager found on
 * the object named Manager.
 */
using UnityEngine;

public class OpenHelpWindow : MonoBehaviour {

    public MenuManager menuManager;
	// Use this for initialization
	void Start () {
       menuManager = GameObject.Find("Manager").GetComponent<MenuManager>();
        GetComponent<tk2dUIItem>().OnClick += OpenHelp;
	}

    void OpenHelp()
    {
        menuManager.ShowFriendHelp(GetComponent<FacebookFriendView>().getFriendId());
    }
}
