using UnityEngine;

public class StartMoveScript : MonoBehaviour {

    public Transform startMarker;
    public Transform endMarker;
    public float moveSpeed = 10;
    public float rotationSpeed = (float)1.1;

    private float startTime;
    private float journeyLength;
    public bool isMoving;
    public bool didCallInit;
    public GameObject MainCamera;
    private float screenRatio;

    // Use this for initialization
    void Awake () {

        screenRatio = ((float)Screen.width / Screen.height);

        Vector3 customerPosition;
        if (screenRatio < 0.5)
        {
            customerPosition = new Vector3((float)-0.75, (float)10.7, (float)-13.74);
        }
        else if (screenRatio < 0.7)
        {
            customerPosition = new Vector3((float)-0.6, (float)12.7, (float)-15.74);
        }
        else
        {
            customerPosition = new Vector3((float)-0.7, (float)10.1, (float)-13.5);
        }
        startMarker.position = customerPosition;
        transform.position = customerPosition;
    }

    void Start()
    {
        GetComponent<playerSkinScript>().ChangeNow();
    }

    public void moveChar()
    {   
        isMoving = true;
        startTime = Time.time;
        // Calculate the journey length.
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
    }
	
	// Update is called once per frame
	void Update () {

        if (isMoving) { 
        // Distance moved = time * speed.
        float distCovered = (Time.time - startTime) * moveSpeed;

        // Fraction of journey completed = current distance divided by total distance.
        float fractionOfJourney = distCovered / journeyLength;
        
        // Set our position as a fraction of the distance between the markers.
        transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fractionOfJourney*20);
        float rotDistCovered = (Time.time - startTime);
        transform.rotation = Quaternion.Lerp(startMarker.rotation, endMarker.rotation, rotDistCovered*(float)1.8);


        }
        if (transform.position == endMarker.position)
        {
            isMoving = false;

            if (!didCallInit)
            {
                //call intro text
                MainCamera.GetComponent<mainScript>().StartPlaying();

                Destroy(this.gameObject);
            }
        }
    }
}
