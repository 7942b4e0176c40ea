/*
 * Makes an object wiggle around its z axis in bursts. Each cycle lasts animDur: the object turns
 * rotRange degrees in the first half and back in the second. After five cycles it pauses for 1.5
 * seconds.
 */
using UnityEngine;

using System.Collections;



public class wobble : MonoBehaviour {

	float startTime;

	Vector3 startRot;

	Vector3 endRot;

	bool activeWobble = true;

	int wobbleCounter;



	public float animDur = 0.15f;

	public float rotRange = 20.0f;



	void Start () {

		startRot = this.transform.eulerAngles;

		makeNewEnds();

	}



	void makeNewEnds(){

		startTime = Time.time;

		// The end angle is the same every cycle, because it is always measured from startRot.
		endRot = new Vector3(startRot.x, startRot.y, startRot.z - rotRange);

	}



	IEnumerator RestartWiggle(){

		yield return new WaitForSeconds (1.5f);

		

		startTime = Time.time;

		activeWobble = true;

	}



	void Update () {

		if (!activeWobble) {

			return;

		}

		float timeElapsed = (Time.time - startTime);

		float fractAmount = timeElapsed / animDur;



		if (fractAmount >= 1.0f) {

			makeNewEnds();



			wobbleCounter++;



			if (wobbleCounter > 4) {

				wobbleCounter = 0;

				activeWobble = false;



				StartCoroutine (RestartWiggle ());

			}



		} else {

			if (fractAmount < 0.5f) {

				this.transform.eulerAngles = Vector3.Lerp (startRot, endRot, fractAmount*2);

			} else {

				// Falls from 1 back to 0 over the second half of the cycle.
				float subFract = (1 - fractAmount) * 2;

				this.transform.eulerAngles = Vector3.Lerp (startRot, endRot, subFract);

			}

		}



	}



}
