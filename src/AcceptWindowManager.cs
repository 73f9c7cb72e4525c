/*
 * Shows the accepted level's name in the window's levelName text.
 */
using UnityEngine;

public class AcceptWindowManager : MonoBehaviour
{
    public tk2dTextMesh levelName;

    public void ShowLevelAcceptWindow(LevelInformation info)
    {
        levelName.text = info.Name;
    }
}
