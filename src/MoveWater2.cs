/*
 * Same sway as MoveWater but divided by 60 + z/10, so depth damps it less.
 */
using UnityEngine;

public class MoveWater2 : MonoBehaviour
{
    public float moveX;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        moveX = Mathf.PingPong(Time.time, 2.0f) - 1.0f;
        transform.Translate((moveX / (60 + transform.position.z / 10)), 0, 0);
    }
}
