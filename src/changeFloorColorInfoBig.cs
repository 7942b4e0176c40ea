/*
 * Each changeColor call sets the attached mesh's material color to fixed components, using the
 * given value as alpha.
 */
using UnityEngine;

public class changeFloorColorInfoBig : MonoBehaviour {
    
    private int curChar;
    public Color altColor;
    public Renderer rend;
    // Use this for initialization
    
    
    void Start () {
    }
    
    public void changeColor(float transparencyValue){
		GetComponent<MeshRenderer> ().material.color = new Color(108/255f,253/255f,168/255f,transparencyValue);
    }

}
