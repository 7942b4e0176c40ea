/*
 * Spins the object endlessly about its forward axis at 150 degrees per second, using a coroutine
 * that Start launches once.
 */
using UnityEngine;
using System.Collections;

public class rotateScript : MonoBehaviour {
    bool rotating;
    Vector3 axis;
    float speed, speedStart;

    // Use this for initialization
    void Start () {
        StartCoroutine(Rotate());
	}
 
    IEnumerator Rotate()
    {
        speed = 150f;
        axis = Vector3.forward;
        rotating = true;

        var start = transform.rotation;
 
        float curAngle = 0;
        while (true)
        {
            // The target angle is effectively never reached, so the angle just grows by deltaTime
            // * speed each frame, about 2.5 degrees at 60 fps.
            curAngle = Mathf.MoveTowards(curAngle, 100000000f, Time.deltaTime * speed);
            transform.rotation = Quaternion.AngleAxis(curAngle, axis) * start;
            yield return null;
        }
    }
}
