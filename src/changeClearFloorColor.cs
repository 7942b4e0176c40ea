/*
 * Sets the attached mesh's material to white at 0.01 alpha; changeColor also stores (14 - value) *
 * 0.4 in changeValue, so 4 gives 4.
 */
using UnityEngine;

public class changeClearFloorColor : MonoBehaviour {

		private int curChar;
	public Color altColor;
    public Renderer rend;
    public float changeValue;
	// Use this for initialization
	void Start () {

		
	}

	public void changeColor(float transparencyValue){
        changeValue = (14 - transparencyValue)*0.4f;
		GetComponent<MeshRenderer> ().material.color = new Color(1f,1f,1f,0.01f);
	}

}
