/*
 * Every 8 seconds, moves this scenery piece 150 units forward along z once the spawned player is
 * more than 30 units past it.
 */
using UnityEngine;
public class moveRiverEnviroment : MonoBehaviour
{
    public GameObject player;
    void Start()
    {
        InvokeRepeating("updatePosition", 8.0f, 8.0f);
    }

    void Update()
    {

    }
    void updatePosition()
    {
        // The lookup is by name on every call, and it yields null until the player exists.
        player = GameObject.Find("Player(Clone)");

            if (player != null)
            {
                if (player.transform.position.z > transform.position.z + 30)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 150);
                }
            }
        
    }
}
