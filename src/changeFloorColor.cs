/*
 * Tints the floor by the saved character choice on start, then brightens that tint a little on
 * each tap. The color table is written in 0–255 components, which hexColor scales to Unity's 0–1
 * range.
 */
using UnityEngine;

public class changeFloorColor : MonoBehaviour {

	private int curChar;
	public Color altColor;
    public Renderer rend;
	// Use this for initialization


	void Start () {
			// Reads currentChar for each test and defaults to 0 when it is unset. Values outside
			// 0–26 keep the altColor set in the inspector, and characters 22 to 26 share one
			// color.
			if (PlayerPrefs.GetInt ("currentChar", 0)==0)
			{
                
				altColor = (Color)hexColor (39, 208, 250, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==1)
			{
				altColor = (Color)hexColor (209, 134, 100, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==2)
			{
				altColor = (Color)hexColor (88, 148, 219, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==3)
			{
				altColor = (Color)hexColor (105, 204, 112, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==4)
			{
				altColor = (Color)hexColor (70, 165, 79, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==5)
			{
				altColor = (Color)hexColor (178, 128, 48, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==6)
			{
				altColor = (Color)hexColor (210, 156, 67, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==7)
			{
				altColor = (Color)hexColor (110, 183, 110, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==8)
			{
				altColor = (Color)hexColor (108, 153, 60, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==9)
			{
				altColor = (Color)hexColor (85, 183, 78, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==10)
			{
				altColor = (Color)hexColor (58, 121, 173, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==11)
			{
				altColor = (Color)hexColor (154, 168, 72, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==12)
			{
				altColor = (Color)hexColor (165, 188, 32, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==13)
			{
				altColor = (Color)hexColor (150, 103, 56, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==14)
			{
				altColor = (Color)hexColor (247, 208, 0, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==15)
			{
				altColor = (Color)hexColor (40, 140, 27, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==16)
			{
				altColor = (Color)hexColor (71, 53, 45, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==17)
			{
				altColor = (Color)hexColor (22, 125, 56, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==18)
			{
				altColor = (Color)hexColor (127, 70, 19, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==19)
			{
				altColor = (Color)hexColor (94, 168, 45, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==20)
			{
				altColor = (Color)hexColor (30, 178, 193, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==21)
			{
				altColor = (Color)hexColor (220, 233, 239, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==22)
			{
				altColor = (Color)hexColor (255, 237, 110, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==23)
			{
				altColor = (Color)hexColor (255, 237, 110, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==24)
			{
				altColor = (Color)hexColor (255, 237, 110, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==25)
			{
				altColor = (Color)hexColor (255, 237, 110, 255);
			} else if (PlayerPrefs.GetInt ("currentChar", 0)==26)
			{
				altColor = (Color)hexColor (255, 237, 110, 255);
			}
               
			// Accessing material gives this renderer its own copy, so other objects that share the
			// material keep their color.
			rend = GetComponent<Renderer>();
			rend.material.color = altColor;
		}
	

	
	// Update is called once per frame
	void Update () {
		// Each press adds 0.025 red, 0.01 green and 0.0116 blue with no clamp here, so 40 taps add
		// 1.0 to red.
		if (Input.GetMouseButtonDown (0)) {
				altColor.b += 0.0116f;
				altColor.g += 0.01f;
				altColor.r += 0.025f;
				
				rend.material.color = altColor;
		}
	}

	public void changeColor(){
		// Random.Range with int arguments returns an integer from 10 to 159, scaled to 0–1. The
		// renderer picks up the new value on the next tap in Update.
		altColor.b = Random.Range (10, 160) / 255f;
		altColor.g = Random.Range (10, 160) / 255f;
		altColor.r = Random.Range (10, 160) / 255f;
		
	}
	/// <summary>
	/// Divides each channel by 255, e.g. (51, 0, 255, 255) gives (0.2, 0, 1, 1); callers cast the
	/// Vector4 to Color.
	/// </summary>
	public static Vector4 hexColor(float r,float g,float b, float a){
		return new Vector4(r/255f,g/255f,b/255f,a/255f);
	}
}
