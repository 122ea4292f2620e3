/*
 * For each child of StringAnchor_obj, clones Collider_obj and places the clone under this object
 * at that child's height, stretched horizontally by screen width against a 960-pixel base.
 */
using UnityEngine;

public class DispStringColliderClonner : MonoBehaviour {

	bool isStart2;
	public GameObject Collider_obj;
	public GameObject StringAnchor_obj;


	void Start () {
		
		print(Screen.width);
		print(GameObject.Find("Main Camera").GetComponent<Camera>().pixelWidth );
		print(GetComponent<UITexture>().width);
		foreach (Transform child in StringAnchor_obj.transform) {
			GameObject obj1=Instantiate(Collider_obj, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			// Assigning transform.parent keeps world position, so the child's local y is first
			// applied in Collider_obj's parent space and survives the reparent.
			obj1.transform.parent=Collider_obj.transform.parent;
			obj1.transform.localPosition=new Vector3(0f,child.localPosition.y,0f);
			obj1.transform.parent=transform;
			obj1.transform.localPosition=new Vector3(0f,obj1.transform.localPosition.y,0f);
			// A 1920-pixel-wide screen gives 1920/960×4.8 = 9.6.
			obj1.transform.localScale=new Vector3(GameObject.Find("Main Camera").GetComponent<CameraScreen>().Scrin.x/960f*4.8f,1f,1f);
			
		}

	}
	
	// Update is called once per frame
	void Update () {
	}
}
