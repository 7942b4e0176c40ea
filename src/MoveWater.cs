/*
 * Sways the object along local x by a -1 to 1 ping-pong value divided by 100 + z.
 */
using UnityEngine;

public class MoveWater : MonoBehaviour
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
        transform.Translate((moveX / (100 + transform.position.z)), 0, 0);
    }
}
