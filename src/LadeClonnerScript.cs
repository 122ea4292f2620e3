/*
 * Creates five copies of Lade_obj under this object at x = Width/4 × i for i from 1 to 5. Width is
 * half the screen width, so 1280 gives 160, 320 and so on up to 800.
 */
using UnityEngine;

public class LadeClonnerScript : MonoBehaviour {
	
	
	public GameObject Lade_obj;

	void Start () {
		float Width;
		Width=GameObject.Find("Main Camera").GetComponent<CameraScreen>().Scrin.x/2f;

		for(int i=1;i<6;i++){
			GameObject obj1= Instantiate(Lade_obj,new Vector3(0f,0f,0f),Quaternion.identity) as GameObject;
			obj1.transform.parent=transform;
			obj1.transform.localPosition=new Vector3(Width/4*i,0f,0f);
			obj1.transform.localScale=new Vector3(1f,1f,1f);
		}

		
	}

	void Update () {
	
	}
}
