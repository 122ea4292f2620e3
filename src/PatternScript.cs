/*
 * Reskins the instrument and reloads its string sounds from the values set on this component.
 * Scr_update only raises isUpdate; the next FixedUpdate clears it and, in one pass, applies the
 * textures to named scene objects and to every button under StringAnchor, enables one of the two
 * displays and hands it the volume and tint, then copies Sounds1 to Sounds6 onto the six string
 * groups. Start must have cached MainAnchor and BG_texture before that pass runs.
 */
using UnityEngine; 



 

public class PatternScript : MonoBehaviour 

{ 

 

	public GameObject Obj_disp1; 

	public GameObject Obj_disp2; 

 

	public Texture IconTexture; 

	public Texture BackTexture; 

	public Texture LadeTexture; 

	public Texture ButTexture1; 

	public Texture ButTexture2; 

	 

	public Texture DispText; 

 

	public AudioClip[] Sounds = new AudioClip[6]; 

	public AudioClip[] Sounds1 = new AudioClip[6]; 

	public AudioClip[] Sounds2 = new AudioClip[6]; 

	public AudioClip[] Sounds3 = new AudioClip[6]; 

	public AudioClip[] Sounds4 = new AudioClip[6]; 

	public AudioClip[] Sounds5 = new AudioClip[6]; 

	public AudioClip[] Sounds6 = new AudioClip[6]; 

 

	public bool isDispleyLines = true; 

 

	public float S_volume = 1; 

 

	public Color V_col; 

 

	/// <summary>
	/// Cached once in Start; FixedUpdate uses them without looking them up again.
	/// </summary>
	private GameObject Obj_anchor; 

	private GameObject Obj_bg; 

 

	/// <summary>
	/// One-shot request flag: each true value is consumed by a single FixedUpdate pass.
	/// </summary>
	public bool isUpdate = false; 

	// Use this for initialization 

	void Start () 

	{ 

		Obj_anchor = GameObject.Find ("MainAnchor"); 

		Obj_bg = GameObject.Find ("BG_texture"); 

	} 

	 

	// Update is called once per frame 

	void Update () 

	{ 

 

	} 

 

	void FixedUpdate() 

	{ 

		if (isUpdate == true) 

		{ 

			// Cleared first, so the costly pass runs once per request rather than every physics
			// step.
			isUpdate = false; 

 

			GameObject.Find ("DisplayFrame").GetComponent<UITexture> ().mainTexture = DispText; 

 

			GameObject.Find ("Icon").GetComponent<UITexture> ().mainTexture = IconTexture; 

 

			Obj_anchor.GetComponent<UITexture> ().mainTexture = BackTexture; 

 

			Obj_bg.GetComponent<UITexture> ().mainTexture = BackTexture; 

 

			Obj_anchor.transform.FindChild("lade").GetComponent<UITexture> ().mainTexture = LadeTexture; 

 

			// Enumerating a Transform visits only its direct children, not deeper descendants.
			foreach (Transform V_trans_child in Obj_anchor.transform.FindChild("lade")) 

			{ 

				V_trans_child.GetComponent<UITexture>().mainTexture = LadeTexture; 

			} 

			 

			foreach (Transform V_trans_object in Obj_anchor.transform.FindChild("StringAnchor")) 

			{ 

				// Two levels: each group under StringAnchor, then each button in it; a button's
				// first child gets the second texture.
				foreach (Transform V_trans_object_child in V_trans_object) 

				{ 

					V_trans_object_child.GetComponent<UITexture>().mainTexture = ButTexture1; 

					V_trans_object_child.GetChild(0).GetComponent<UITexture>().mainTexture = ButTexture2; 

				} 

			} 

			 

			// Exactly one display stays active: the other is disabled before this one is enabled
			// and configured.
			if (isDispleyLines == true) 

			{ 

				Obj_disp2.SetActive(false); 

				Obj_disp1.SetActive(true); 

 

				Obj_disp1.GetComponent<Displey1>().V_sound_v = S_volume; 

 

 

				foreach (Transform V_trans_object_child in Obj_disp1.transform) 

				{ 

					// Every direct child of the display must carry a UITexture, or this throws.
					V_trans_object_child.GetComponent<UITexture>().color = V_col; 

				} 

			} 

			else 

			{ 

				Obj_disp1.SetActive(false); 

				Obj_disp2.SetActive(true); 

 

				Obj_disp2.GetComponent<Displey2>().V_sound_v = S_volume; 

 

				foreach (Transform V_trans_object_child in Obj_disp2.transform) 

				{ 

					V_trans_object_child.GetComponent<UITexture>().color = V_col; 

				} 

			} 

 

			 

 

 

			GameObject Obj_string; 

			Obj_string = Obj_anchor.transform.FindChild("StringAnchor").FindChild("String1").gameObject; 

 

			// Group n takes Sounds n, index by index: each array needs six entries, and Stringer
			// must already have filled String in its Start. The clip goes to both the collider's
			// AudioSource and its first child's.
			for (int V_count = 0; V_count < 6; V_count++) 

			{ 

				Obj_string.GetComponent<Stringer>().String[V_count].audio.clip = Sounds1[V_count]; 

				Obj_string.GetComponent<Stringer>().String[V_count].transform.GetChild(0).audio.clip = Sounds1[V_count]; 

			} 

 

			Obj_string = Obj_anchor.transform.FindChild("StringAnchor").FindChild("String2").gameObject; 

			for (int V_count = 0; V_count < 6; V_count++) 

			{ 

				Obj_string.GetComponent<Stringer>().String[V_count].audio.clip = Sounds2[V_count]; 

				Obj_string.GetComponent<Stringer>().String[V_count].transform.GetChild(0).audio.clip = Sounds2[V_count]; 

			} 

			 

			Obj_string = Obj_anchor.transform.FindChild("StringAnchor").FindChild("String3").gameObject; 

			for (int V_count = 0; V_count < 6; V_count++) 

			{ 

				Obj_string.GetComponent<Stringer>().String[V_count].audio.clip = Sounds3[V_count]; 

				Obj_string.GetComponent<Stringer>().String[V_count].transform.GetChild(0).audio.clip = Sounds3[V_count]; 

			} 

			 

			Obj_string = Obj_anchor.transform.FindChild("StringAnchor").FindChild("String4").gameObject; 

			for (int V_count = 0; V_count < 6; V_count++) 

			{ 

				Obj_string.GetComponent<Stringer>().String[V_count].audio.clip = Sounds4[V_count]; 

				Obj_string.GetComponent<Stringer>().String[V_count].transform.GetChild(0).audio.clip = Sounds4[V_count]; 

			} 

 

			Obj_string = Obj_anchor.transform.FindChild("StringAnchor").FindChild("String5").gameObject; 

			for (int V_count = 0; V_count < 6; V_count++) 

			{ 

				Obj_string.GetComponent<Stringer>().String[V_count].audio.clip = Sounds5[V_count]; 

				Obj_string.GetComponent<Stringer>().String[V_count].transform.GetChild(0).audio.clip = Sounds5[V_count]; 

			} 

			Obj_string = Obj_anchor.transform.FindChild("StringAnchor").FindChild("String6").gameObject; 

			for (int V_count = 0; V_count < 6; V_count++) 

			{ 

				Obj_string.GetComponent<Stringer>().String[V_count].audio.clip = Sounds6[V_count]; 

				Obj_string.GetComponent<Stringer>().String[V_count].transform.GetChild(0).audio.clip = Sounds6[V_count]; 

			} 

 

		} 

	} 

 

	/// <summary>
	/// Only sets the flag, so several calls before the next FixedUpdate still produce a single
	/// pass.
	/// </summary>
	void Scr_update() 

	{ 

		isUpdate = true; 

 

	} 

} 
