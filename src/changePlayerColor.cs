/*
 * Applies the inspector tint to the player's material, then removes 0.015 blue on each tap, but
 * only while the time scale is exactly 1, so taps during a pause are ignored.
 */
using UnityEngine;

public class changePlayerColor : MonoBehaviour {
	public Color altColor;
    public Renderer rend;

	// Use this for initialization
	void Start () {

		rend = GetComponent<Renderer>();
		rend.material.color = altColor;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && Time.timeScale == 1) {
			

			altColor.b -= 0.015f;
				
			rend.material.color = altColor;
			
        }

	}

}
