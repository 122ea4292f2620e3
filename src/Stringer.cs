/*
 * Fills String with the six named child colliders in order, index 0 StringCollider through 5
 * StringCollider6; PatternScript assigns sound clips by these indices, so Start must run first.
 */
using UnityEngine; 

public class Stringer : MonoBehaviour 
{ 
	public GameObject[] String = new GameObject[6]; 

	// Use this for initialization 
	void Start () 
	{ 
		String[0] = transform.FindChild("StringCollider").gameObject; 
		String[1] = transform.FindChild("StringCollider2").gameObject; 
		String[2] = transform.FindChild("StringCollider3").gameObject; 
		String[3] = transform.FindChild("StringCollider4").gameObject; 
		String[4] = transform.FindChild("StringCollider5").gameObject; 
		String[5] = transform.FindChild("StringCollider6").gameObject; 
	} 
	
	// Update is called once per frame 
	void Update () 
	{ 
	} 
} 
