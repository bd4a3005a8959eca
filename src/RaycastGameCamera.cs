/*
 * Gaze buttons: each frame a ray from the camera's screen centre looks for Replay, Next or Home,
 * and resting on one three seconds loads a level.
 */
using UnityEngine;

public class RaycastGameCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
		textStyle.fontSize = (int)(Screen.width * 0.025f);
		time = 0;
	}

	/// <summary>
	/// Deadline in seconds since level load; zero means no countdown.
	/// </summary>
	private float time;
	public GUIStyle textStyle;

	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		Vector3 origin = GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, 0));
		if (Physics.Raycast (origin, transform.forward, out hit, 10))
		{
			if(hit.collider.name.Equals("Replay"))
			{
				// Set only when idle, so moving straight between buttons keeps the earlier
				// deadline.
				if(time == 0)
					time = Time.timeSinceLevelLoad + 3;
			}
			else if(hit.collider.name.Equals("Next"))
			{
				if(time == 0)
					time = Time.timeSinceLevelLoad + 3;
			}
			else if(hit.collider.name.Equals("Home"))
			{
				if(time == 0)
					time = Time.timeSinceLevelLoad + 3;
			}
			else
			{
				time = 0;
			}
			
			print (hit.collider.name);
			if(time<Time.timeSinceLevelLoad && time !=0)
			{
				if(hit.collider.name.Contains("Replay"))
				{
					Application.LoadLevel(Application.loadedLevel);
				}
				
				if(hit.collider.name.Contains("Next"))
				{
					// Loads scene 11 once saved Level reaches 11, otherwise the next build index.
					if(PlayerPrefs.GetInt("Level")>=11)
					{	
						Application.LoadLevel(11);
					}
					else
					{
						Application.LoadLevel(Application.loadedLevel+1);
					}
				}
				
				if(hit.collider.name.Contains("Home"))
				{
					Application.LoadLevel(12);
				}
			}
		}
		else
			time = 0;
		
		Debug.DrawLine(origin, hit.point,Color.green);
	}

	void OnGUI()
	{

		// Shows whole seconds left while a countdown runs.
		if(time !=0)
		{
			GUI.Label(new Rect(0, Screen.height * 0.25f, Screen.width, Screen.width), "Button will press in : " + (int)(time - Time.timeSinceLevelLoad), textStyle); 
			GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.25f, Screen.width, Screen.width), "Time To Load : " + (int)(time - Time.timeSinceLevelLoad), textStyle); 
		}

	}   
}
