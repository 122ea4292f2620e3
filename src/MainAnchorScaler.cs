/*
 * Every frame, stretches x scale to screen width over widget width times 1.21, and keeps the
 * collider 1280 wide by the widget's height. For example, 1920/1280×1.21 = 1.815.
 */
using UnityEngine;

public class MainAnchorScaler : MonoBehaviour {
	// Use this for initialization
	void Start () {
		transform.localScale=new Vector3((float)Screen.width/GetComponent<UITexture>().width*1.21f,1f,1f);
		GetComponent<BoxCollider>().size=new Vector3(1280f,GetComponent<UITexture>().height,1f);
	}

	void Update () {
		transform.localScale=new Vector3((float)Screen.width/GetComponent<UITexture>().width*1.21f,1f,1f);
		GetComponent<BoxCollider>().size=new Vector3(1280f,GetComponent<UITexture>().height,1f);
	
	}
}
