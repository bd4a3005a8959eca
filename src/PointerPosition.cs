/*
 * Hides the Player-tagged object at start and draws a crosshair centred in the left or right half
 * of the screen.
 */
using UnityEngine;

public class PointerPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		player.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public Texture2D CrosshairImg;
	public int cameraNo;

	void OnGUI()
	{
		// The square's side is 7.5% of screen width; at 1000 px wide it is 75 px, left edge 212.5
		// for camera 0.
		if (cameraNo ==0)
			GUI.DrawTexture(new Rect(Screen.width * 0.25f -Screen.width * 0.075f *0.5f, Screen.height*0.5f - Screen.width* 0.075f*0.5f, Screen.width * 0.075f, Screen.width * 0.075f), CrosshairImg);
		else
			GUI.DrawTexture(new Rect(Screen.width * 0.75f -Screen.width * 0.075f *0.5f, Screen.height*0.5f - Screen.width* 0.075f*0.5f, Screen.width * 0.075f, Screen.width * 0.075f), CrosshairImg);
	}   

}
