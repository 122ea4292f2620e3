using UnityEngine; 



 

public class SwitcherModScript : MonoBehaviour 

{ 

 

	public int V_mod_amount; 

 

	public int V_mod; 

 

 

	// Use this for initialization 

	 void Start () 

	{ 

 

	} 

	 

	// Update is called once per frame 

	void Update () 

	{ 

 

	} 

	 

	 /// <summary>
	 /// Each press adds V_mod_amount once; there is no wrap or upper bound on V_mod.
	 /// </summary>
	 void OnPress(bool pressed) 
	{ 
	if (pressed == true) 
		{ 
			V_mod += V_mod_amount;
		} 
	} 

} 
