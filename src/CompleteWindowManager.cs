/*
 * Copies the LevelUp flag left by a finished level when the script starts.
 */
using UnityEngine;

public class CompleteWindowManager : MonoBehaviour
{
    public bool levelUp;

    void Start()
    {
        levelUp = TemporaryInformation.SharedInformation.LevelUp;
    }
}
