using UnityEngine; 



 

public class Play : MonoBehaviour 

{ 

	// Use this for initialization 

	void Start () 

	{ 

		// Keeps the screen on while playing, since touches alone may not count as activity.
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 

	} 

	 

	// Update is called once per frame 

	void Update () 

	{ 

 

		if (Input.GetKey(KeyCode.Escape)) 

		{ 

			Application.Quit(); 

 

		} 

	} 

	 

	/// <summary>
	/// Loads the scene at build index 1, so the play scene must sit at that position in the build
	/// settings.
	/// </summary>
	void OnPress(bool pressed) 

	{ 

		if (pressed == true) 

		{ 

			Application.LoadLevel(1); 

		} 

	} 

} 
