/*
 * Turns this object about its y axis by 10 degrees per left or right click; the handlers are
 * attached in OnEnable and removed in OnDisable, so they never stack.
 */
using UnityEngine;

public class ModelSpin : MonoBehaviour {

    public tk2dUIItem left;
    public tk2dUIItem rigth;

    // Use this for initialization
    void Start () {

    }

    void OnEnable()
    {
        left.OnClick += SpinLeft;
        rigth.OnClick += SpinRigth;
    }

    void OnDisable()
    {
        left.OnClick -= SpinLeft;
        rigth.OnClick -= SpinRigth;
    }

    // Update is called once per frame
    void Update () {
	
	}

    void SpinLeft()
    {

        // Setting the rotation from y alone also resets the x and z rotation to zero.
        transform.localRotation = Quaternion.Euler(0, transform.localRotation.eulerAngles.y + 10, 0);
        Debug.Log("left");
    }

    void SpinRigth()
    {
        
        transform.localRotation = Quaternion.Euler(0, transform.localRotation.eulerAngles.y - 10, 0);
        Debug.Log("rigth");
    }
}
