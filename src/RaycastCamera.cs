using UnityEngine;

public class RaycastCamera : MonoBehaviour {

	// Read and cleared by ad.cs: showMainMenu false draws the store, the others are one press each.
	public static bool showMainMenu = true;
	public static bool nextBtnStore;
	public static bool prevBtnStore;
	public static bool buyBtn;
	public static bool backBtn;

	private static readonly string[] buttons = { "Play", "Store", "Next", "Prev", "Buy", "Back" };
	private float time;
	private string looked;
	public GUIStyle textStyle;

	// Use this for initialization
	void Start () {
		textStyle.fontSize = (int)(Screen.width * 0.025f);
		time = 0;
	}

	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		Vector3 origin = GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, 0));
		string button = null;
		if (Physics.Raycast (origin, transform.forward, out hit, 10) && System.Array.IndexOf(buttons, hit.collider.name) >= 0)
			button = hit.collider.name;

		// Zero means no countdown; a look at another button, or away from all, starts over.
		if (button != looked)
		{
			looked = button;
			time = button == null ? 0 : Time.timeSinceLevelLoad + 3;
		}
		else if (time != 0 && time < Time.timeSinceLevelLoad)
		{
			// Pressed once; the next press needs another 3 seconds of looking.
			time = Time.timeSinceLevelLoad + 3;
			Press(button);
		}
	}

	void Press (string button) {
		print ("Gaze pressed " + button);
		if (button == "Play")
			Application.LoadLevel(12);
		else if (button == "Store")
			showMainMenu = false;
		else if (button == "Next")
			nextBtnStore = true;
		else if (button == "Prev")
			prevBtnStore = true;
		else if (button == "Buy")
			buyBtn = true;
		else
			backBtn = true;
	}

	void OnGUI()
	{
		if(time !=0)
		{
			GUI.Label(new Rect(0, Screen.height * 0.25f, Screen.width, Screen.width), "Button will press in : " + (int)(time - Time.timeSinceLevelLoad), textStyle);
			GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.25f, Screen.width, Screen.width), "Button will press in : " + (int)(time - Time.timeSinceLevelLoad), textStyle);
		}
	}
}
