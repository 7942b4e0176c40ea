/*
 * A LateUpdate follow camera: during play it eases after the target, and after endCamMove it
 * tracks the target from below and behind, pitching only about x to look just under it. Every
 * frame it also shifts three mountain canvases and stretches the background based on the camera's
 * rotation. The save and reset methods keep one stored main camera pose.
 */
using UnityEngine;

public class cameraMove2 : MonoBehaviour {
	
	public Transform target;			// Target to follow
	public float smoothSpeed = 0.03f;			// Speed at which to smooth between the current and target positions
	public float scalingFactor = 10f;
	public Vector3 offset;				// Offset between the target and camera's position
	public float minCameraRotation;
	
	public Transform rotateTo;
	public Transform rotateToEnd;
	public Transform rotateToEnd2;
	public Transform rotateFrom;
	
	public float spinSpeedCam;
	
	public GameObject tut1;
	public GameObject tut2;
	
	public GameObject Tutorial;
	public GameObject MainCamera;

	public float endScore;
	public bool isEnd;
	public float endCamX;
	public float endCamZ;
	public float endCamY;
	public bool stopCam;

	private float screenRatio;

	//backgrounds camera rotation
	public GameObject mountainTopCanvas;
	public GameObject mountainMiddleCanvas;
	public GameObject mountainBottomCanvas;
	public GameObject background;
	private Quaternion savedRotation;
	private Vector3 savedPosition;
	
	// Use this for initialization
	void Start ()
	{
		stopCam = false;
		MainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		isEnd = false;
		endScore = 0;
		spinSpeedCam = 300;
		screenRatio = (float) Screen.width / Screen.height;
		// The aspect thresholds match cameraMove, except that the two tallest ranges start the
		// camera at the same position.
		if (screenRatio < 0.5)
		{
			offset = new Vector3(0f,14.5f,-16f);
			minCameraRotation = 0.25f;
			MainCamera.transform.position = new Vector3(0,15f,-20);
		}
		else if (screenRatio < 0.7)
		{
			offset = new Vector3(0f,12.5f,-13f);
			minCameraRotation = 0.25f;
			MainCamera.transform.position = new Vector3(0,15f,-20);
		}
		else{
			offset = new Vector3(0f,10.5f,-11f);
			minCameraRotation = 0.25f;
			MainCamera.transform.position = new Vector3(0,12f,-17);
		}
	}

	public void setCameraTarget(Transform newTarget){
		target = newTarget;
	}


	void LateUpdate()
	{
		// stopCam freezes following during play; in end mode it only overrides the final pitch.
		if (!isEnd && !stopCam) {
			// A quaternion x above 0.25 means follow: Lerp toward the target's y and z with x held
			// at 0, closing 3% of the gap per frame at the default smoothSpeed.
			if (MainCamera.transform.rotation.x > minCameraRotation) {
				Vector3 desiredPosition = target.position + offset;
				Vector3 desiredPosition1 = new Vector3 (0, desiredPosition.y, desiredPosition.z);
				Vector3 smoothedPosition = Vector3.Lerp (transform.position, desiredPosition1, smoothSpeed);
				transform.position = smoothedPosition;
			} else {
				if (MainCamera.GetComponent<mainScript> () && MainCamera.GetComponent<mainScript> ().gameState == mainScript.GameState.Playing) {
					transform.rotation = Quaternion.Slerp(rotateFrom.rotation, rotateToEnd.rotation, Time.deltaTime / scalingFactor);
				}
			}
		}

		else if (isEnd) {
			// End mode aims at a point 10 below and 8 behind the target and keeps the target's x,
			// e.g. a target at (2, 30, 100) gives (2, 20, 92).
			float newCameraPosY = target.position.y - 10;
			float newCameraPosZ = target.position.z - 8;
			Vector3 desiredPosition = new Vector3(target.position.x,newCameraPosY,newCameraPosZ);
			Vector3 smoothedPosition = Vector3.Lerp (transform.position, new Vector3(target.position.x, desiredPosition.y ,desiredPosition.z), smoothSpeed);
			transform.position=smoothedPosition;
			
			// Looks toward a point 3 units below the target, then drops the y and z parts of the
			// look rotation so only its pitch part is kept.
			Vector3 lookDirection = target.position - new Vector3 (0, 3, 0) - transform.position;
			Quaternion lookRotation = Quaternion.LookRotation(lookDirection);
			transform.rotation = new Quaternion (lookRotation.x, 0, 0, lookRotation.w);
			
			// When stopped, a fixed pitch chosen by aspect ratio replaces the look rotation: 28,
			// 22 or 25 degrees.
			if (stopCam) {
				if(screenRatio < 0.5){
					transform.rotation = Quaternion.Euler(new Vector3(28,0,0));
				}
				else if(screenRatio < 0.7){
					transform.rotation = Quaternion.Euler(new Vector3(22,0,0));
				}
				else{
					transform.rotation = Quaternion.Euler(new Vector3(25,0,0));
				}
			}
		}
		
		
		#region backgroundScale
		// Unlike in cameraMove, this runs in end mode too and uses the current rotation.
		float newCameraRenderX = transform.rotation.x - 0.24f;
		
		
		// Only the top canvas factor changes at the 0.03 threshold, 3000 below it and 2000 above;
		// e.g. 0.02 gives bottom 120, middle 80 and top 60.
		if (newCameraRenderX < 0.03) {
            mountainBottomCanvas.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2 (0, newCameraRenderX * 6000f);
            mountainMiddleCanvas.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2 (0, newCameraRenderX * 4000f);
			mountainTopCanvas.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2 (0, newCameraRenderX * 3000f);
		} else {
            mountainBottomCanvas.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2 (0, newCameraRenderX * 6000f);
            mountainMiddleCanvas.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2 (0, newCameraRenderX * 4000f);
			mountainTopCanvas.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2 (0, newCameraRenderX * 2000f);
		}
		
		// The stretch is 1 plus three times the excess of x over 0.25, never less than 1.
		float topBgScale = transform.rotation.x - 0.25f;
		if(topBgScale < 0){topBgScale = 0;}
		
		background.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f,1f + topBgScale * 3,1f);
		#endregion
			
	}
	
	
	public void endCamMove(float score){
		endScore = score;
		isEnd = true;
	}
	
	/// <summary>
	/// Returns to play mode and sets the main camera to a 48 degree pitch, 12 units behind the
	/// score on z.
	/// </summary>
	public void notEnd(float score){
		isEnd = false;
		MainCamera.transform.rotation = Quaternion.Euler (48, 0, 0);
		MainCamera.transform.position = new Vector3 (0, 12, score - 12);
	}
	public void setStopCam(){
		if (!stopCam) {
			stopCam = true;
		}
	}
	
	
	public void saveCurrentCameraState(){
		savedRotation = MainCamera.transform.rotation;
		savedPosition = MainCamera.transform.position;
	}
	
	
	public void resetCameraStateToSaved(){
		MainCamera.transform.rotation = savedRotation;
		MainCamera.transform.position = savedPosition;
	}
	
	
	
}
