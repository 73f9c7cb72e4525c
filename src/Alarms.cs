using UnityEngine;
using System.Collections;

public class Alarms
{
    /// <summary>
    /// Flashes the text in color count times, time seconds each way, and leaves it in its own color.
    /// </summary>
    public IEnumerator NoMoney(tk2dTextMesh text, Color color, float time, int count)
    {
        Color ownColor = text.color;
        for (int i = 0; i < count; i++)
        {
            text.color = color;
            yield return new WaitForSeconds(time);
            text.color = ownColor;
            yield return new WaitForSeconds(time);
        }
    }
}
