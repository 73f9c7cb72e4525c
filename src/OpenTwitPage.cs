/*
 * On click, opens the app profile link, and also opens the web page whenever that first OpenURL
 * call returns within one second of real time.
 */
using UnityEngine;

public class OpenTwitPage : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<tk2dUIItem>().OnClick += OpenTwitter;
	}

    void OpenTwitter()
    {
        float time = Time.realtimeSinceStartup;
        
       
        Application.OpenURL("twitter://user?id=1000000000");
        if (Time.realtimeSinceStartup - time <= 1f)
        {
            Application.OpenURL("https://twitter.com/PririrexGames");
        }

    }
}
