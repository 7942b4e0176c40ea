/*
 * Follows a target with the camera in FixedUpdate, picking the offset and start pose from the
 * screen aspect ratio, and shifts layered UI backgrounds by the camera's rotation for a parallax
 * effect. endCamMove switches to an end mode: after one second a coroutine picks the target's
 * first active child, and the main camera then moves toward it every step. notEnd snaps the camera
 * back to a fixed play pose, and the save and reset methods store and restore one main camera
 * pose.
 */
using UnityEngine;
using System.Collections;

public class cameraMove : MonoBehaviour {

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
 	public GameObject bg1;
 	public GameObject bg2;
 	public GameObject bg3;
 	
 	public GameObject topBg1;
 	public GameObject topBg2;
 	public GameObject topBg3;
 	
 	public GameObject midBg1;
 	public GameObject midBg2;
 	public GameObject midBg3;
 	
 	public GameObject lowBg1;
 	public GameObject lowBg2;
 	public GameObject lowBg3;

	/// <summary>
	/// endCamMove clears both flags. Activated keeps the coroutine from starting on every step, and
	/// Switched marks that firstActiveGameObject is ready.
	/// </summary>
	private bool cameraParentSwitched = false;
 	private bool cameraParentSwitchedActivated = false;
	private Quaternion savedRotation;
 	private Vector3 savedPosition;

	private Transform tempTrans;
	private GameObject firstActiveGameObject;//set in coroutine
	
	// Use this for initialization
	void Start ()
	{
		stopCam = false;
		MainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		isEnd = false;
		endScore = 0;
		spinSpeedCam = 300;
		screenRatio = (float) Screen.width / Screen.height;
		// The ratio is width over height, so taller portrait screens get a higher, farther offset;
		// e.g. 0.46 takes this branch, 1080x2160 (exactly 0.5) the next, and 0.75 the last.
		if (screenRatio < 0.5)
		{
			offset = new Vector3(0f,14.5f,-16f);
			minCameraRotation = 0.25f;
			MainCamera.transform.position = new Vector3(0,14f,-20);
			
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

	void FixedUpdate()
	{
		// && binds before ||, so this block runs unless isEnd and cameraParentSwitched are both
		// true.
		if (!isEnd && cameraParentSwitched || !cameraParentSwitched ) {
			if (!stopCam) {

				// This compares the x component of the rotation quaternion, not an angle in
				// degrees. Above 0.25 the camera eases toward the target's y and z with x pinned
				// to 0, closing 3% of the gap per step at the default smoothSpeed.
				if (MainCamera.transform.rotation.x > minCameraRotation) {
					Vector3 desiredPosition = target.position + offset;
					Vector3 desiredPosition1 = new Vector3 (0, desiredPosition.y, desiredPosition.z);
					Vector3 smoothedPosition = Vector3.Lerp (transform.position, desiredPosition1, smoothSpeed);
					transform.position = smoothedPosition;
				} else {
					if (MainCamera.GetComponent<mainScript> () && MainCamera.GetComponent<mainScript> ().gameState == mainScript.GameState.Playing) {
						// Otherwise, while mainScript reports Playing, the rotation is set part of
						// the way from rotateFrom toward rotateToEnd, by the small fraction
						// deltaTime / scalingFactor.
						transform.rotation = Quaternion.Slerp(rotateFrom.rotation, rotateToEnd.rotation, Time.deltaTime / scalingFactor);
					}
				}
			} 
		}
		// The coroutine sets cameraParentSwitchedActivated right away, so it starts only once per
		// endCamMove call.
		if (isEnd && !cameraParentSwitchedActivated ) {
			StartCoroutine(moveCameraToActiveChar());
		}
		else if(isEnd && cameraParentSwitched ){//move to childGameobject
			MainCamera.transform.rotation = Quaternion.identity;
			// Moves at most 0.5 units per step toward a point 5 above and 15 behind the chosen
			// child.
			MainCamera.transform.position = Vector3.MoveTowards(MainCamera.transform.position, this.firstActiveGameObject.transform.position + new Vector3(0,5,-15) , .5f);
		}
		handleBackground ();
	}
	
	
	/// <summary>
	/// The parallax factor is the quaternion x minus 0.24, e.g. x 0.26 gives 0.02, which shifts the
	/// top layer by 120, the middle by 80 and the low layer by 60. Past 0.03 the top layer uses
	/// 2000 instead of 6000. In end mode all offsets are zero and the scale factor stays 0, so
	/// nothing is stretched.
	/// </summary>
	private void handleBackground(){	
		Vector2 topBgPos;
		Vector2 midBgPos;
		Vector2 lowBgPos;
		float topBgScale = 0;
				
		if (!isEnd) {
			float newCameraRenderX = transform.rotation.x - 0.24f;
			topBgPos = new Vector2 (0, newCameraRenderX * 6000f);
            midBgPos = new Vector2 (0, newCameraRenderX * 4000f);
			lowBgPos = new Vector2 (0, newCameraRenderX * 3000f);
			
			if (newCameraRenderX > 0.03) {
				topBgPos = new Vector2 (0, newCameraRenderX * 2000f);
			}
			
			// The vertical stretch is three times how far x exceeds 0.25, e.g. 0.3 gives a y scale
			// of 1.15; the scale never drops below 1.
			topBgScale = transform.rotation.x - 0.25f;
			if(topBgScale < 0){
				topBgScale = 0;
			}
			
		}
		else {
			topBgPos = new Vector2 (0, 0);
            midBgPos = new Vector2 (0, 0);
			lowBgPos = new Vector2 (0, 0);
		}


		if (bg1.activeSelf) {
			lowBg1.gameObject.GetComponent<RectTransform>().offsetMax = lowBgPos;
			midBg1.gameObject.GetComponent<RectTransform>().offsetMax = midBgPos;
			topBg1.gameObject.GetComponent<RectTransform>().offsetMax = topBgPos;
            bg1.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f,1f + topBgScale * 3,1f);
		}
		if (bg2.activeSelf) {
				lowBg2.gameObject.GetComponent<RectTransform>().offsetMax = lowBgPos;
				midBg2.gameObject.GetComponent<RectTransform>().offsetMax = midBgPos;
				topBg2.gameObject.GetComponent<RectTransform>().offsetMax = topBgPos;
                bg2.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f,1f + topBgScale * 3,1f);
		}	
		if (bg3.activeSelf) {
			lowBg3.gameObject.GetComponent<RectTransform>().offsetMax = lowBgPos;
			midBg3.gameObject.GetComponent<RectTransform>().offsetMax = midBgPos;
			topBg3.gameObject.GetComponent<RectTransform>().offsetMax = topBgPos;
            bg3.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1f,1f + topBgScale * 3,1f);
		}	
	}
		
	
	public void endCamMove(float score){
		endScore = score;
		cameraParentSwitchedActivated = false;
		cameraParentSwitched = false;
		isEnd = true;
	}
	
	public void notEnd(float score){
		isEnd = false;
		MainCamera.transform.rotation = Quaternion.Euler (48, 0, 0);
		// Puts the camera 12 units behind the given score along z at a 48 degree pitch, e.g. a
		// score of 50 gives z 38.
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


	private IEnumerator moveCameraToActiveChar() {
		//wait a second
		cameraParentSwitchedActivated = true; 
		yield return new WaitForSeconds(1);
 		for (int i = 0; i < target.childCount; i++) {
 			GameObject child = target.GetChild(i).gameObject;
 			if (child.activeSelf) {
				firstActiveGameObject = child;
 				cameraParentSwitched = true;
 				break;
 			}
 		}
	}
	
}
