using UnityEngine;

public class StartMoveScript : MonoBehaviour {

    public Transform startMarker;
    public Transform endMarker;
    public float moveSpeed = 10;
    public float rotationSpeed = 1.1f;

    private float startTime;
    private float journeyLength;
    public bool isMoving;
    public bool didCallInit;
    public GameObject MainCamera;
    private float screenRatio;

    // Use this for initialization
    void Awake () {

        screenRatio = ((float)Screen.width / Screen.height);

        Vector3 startPosition;
        if (screenRatio < 0.5)
        {
            startPosition = new Vector3(-0.75f, 10.7f, -13.74f);
        }
        else if (screenRatio < 0.7)
        {
            startPosition = new Vector3(-0.6f, 12.7f, -15.74f);
        }
        else
        {
            startPosition = new Vector3(-0.7f, 10.1f, -13.5f);
        }
        startMarker.position = startPosition;
        transform.position = startPosition;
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
        transform.rotation = Quaternion.Lerp(startMarker.rotation, endMarker.rotation, rotDistCovered*1.8f);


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
