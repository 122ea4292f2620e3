/*
 * Shows a highlight on the first child while this object is pressed or dragged over, fading it out
 * afterward, and plays the object's audio. ScrPlaySound starts the clip, or if it is already
 * sounding sets isPlaying so Update fades it quickly and restarts it at the saved volume;
 * isOutput, when set, instead fades the sound out and stops it.
 */
using UnityEngine; 

public class ColliderScript : MonoBehaviour 
{ 
	public bool isPressed; 
	public bool isPlaying; 
	public bool isOutput; 

	public float Vol; 
	public float V_last_volume = 1; 

	// Use this for initialization 
	void Start () 
	{ 
		transform.GetChild(0).GetComponent<UITexture>().alpha = 0; 
	} 
	
	// Update is called once per frame 
	void Update () 
	{ 
		if (isPressed == true) 
		{ 
			transform.GetChild(0).GetComponent<UITexture>().alpha = 1; 
		} 
		else if (transform.GetChild(0).GetComponent<UITexture>().alpha > 0) 
		{ 
			transform.GetChild(0).GetComponent<UITexture>().alpha -= 0.05f; 
		} 

		if (isPlaying == true) 
		{ 
			if (audio.isPlaying) 
			{ 
				// Scales by 0.7 each frame: from 1 it falls below 0.1 on the seventh frame (0.7^7
				// ≈ 0.08) and is cut to zero.
				Vol = 0.7f * Vol; 
			} 
			else 
			{ 
				Vol = 0; 
			} 

			if (Vol < 0.1f) 
			{ 
				Vol = 0; 
			} 

			audio.volume = Vol; 

			if (Vol == 0) 
			{ 
				isPlaying = false; 
				audio.Play(); 
				audio.volume = V_last_volume; 
				Vol = audio.volume; 
			} 
		} 
		else if (isOutput == true) 
		{ 
			print(Vol); 

			if (audio.isPlaying) 
			{ 
				Vol = 0.92f * Vol; 
			} 
			else 
			{ 
				Vol = 0; 
			} 

			if (Vol < 0.05f) 
			{ 
				Vol = 0; 
			} 

			audio.volume = Vol; 

			if (Vol == 0) 
			{ 
				isOutput = false; 
				audio.Stop(); 
				audio.volume = V_last_volume; 
			} 
		} 
	} 

	public void ScrPlaySound() 
	{ 
		Vol = audio.volume; 
		V_last_volume = Vol; 

		if (audio.isPlaying) 
		{ 
			isPlaying = true; 
		} 
		else 
		{ 
			audio.Play(); 
		} 

		isOutput = false; 
	} 

	void OnPress(bool pressed) 
	{ 
		if (pressed == true) 
		{ 
			isPressed = true; 
		} 
		else 
		{ 
			isPressed = false; 
		} 
	} 

	void OnDragOver() 
	{ 
		isPressed = true; 
	} 

	void OnDragOut() 
	{ 
		isPressed = false; 
	} 
} 
