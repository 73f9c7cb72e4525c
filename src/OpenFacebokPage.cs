/*
 * On click, opens the app profile link, and also opens the web page whenever that first OpenURL
 * call returns within one second of real time.
 */
using UnityEngine;

public class OpenFacebokPage : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<tk2dUIItem>().OnClick += OpenFacebook;
    }

    void OpenFacebook()
    {
	float time = Time.realtimeSinceStartup;
        Application.OpenURL("fb://profile/100000000000000");
        if (Time.realtimeSinceStartup-time<=1f)
        {
            Application.OpenURL("https://www.facebook.com/PririrexGames");
        }
    }
}
