/*
 * Creates five copies of Collider_obj and lines them up along x under this object, reset to unit
 * scale.
 */
using UnityEngine; 

public class StringColliderClonner : MonoBehaviour 
{ 
	public GameObject Collider_obj; 
	// Use this for initialization 
	void Start () 
	{ 
		// An eighth of Scrin.x: with Scrin.x 800 the cell is 100 and the clones land at 50, 150,
		// 250, 350 and 450.
		float V_cell = GameObject.Find("Main Camera").GetComponent<CameraScreen>().Scrin.x/2/4; 

		for (int V_count = 0; V_count<5; V_count++) 
		{ 
			GameObject V_clone = Instantiate(Collider_obj,new Vector3(0,0,0),Quaternion.identity) as GameObject; 

			V_clone.transform.parent = Collider_obj.transform.parent; 
			V_clone.transform.localPosition = new Vector3(V_cell*(V_count+0.5f),0,0); 
			V_clone.transform.parent = transform; 
			V_clone.transform.localPosition = new Vector3(V_clone.transform.localPosition.x,0,0); 
			V_clone.transform.localScale= new Vector3(1,1,1); 
		} 
	} 
	
	// Update is called once per frame 
	void Update () 
	{ 
	} 
} 
