using UnityEngine;

public class FirstPattern : MonoBehaviour {
	public GameObject FirstPatternObj;

	// Use this for initialization
	void Start () {

		// Marks the starting pattern for update at scene start.
		FirstPatternObj.GetComponent<PatternScript>().isUpdate=true;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
