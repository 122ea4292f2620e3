using UnityEngine;

public class MainAnchorScaler : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Stretches x to the screen against the texture width with an extra factor of 1.21;
		// repeated in Update to follow resizes.
		this.gameObject.transform.localScale=new Vector3((float)Screen.width/(float)this.gameObject.GetComponent<UITexture>().width*1.21f,1f,1f);
		// Collider width is fixed at 1280 while height follows the texture.
		this.gameObject.GetComponent<BoxCollider>().size=new Vector3(1280f,(float)this.gameObject.GetComponent<UITexture>().height,1f);
	}

	void Update () {
		this.gameObject.transform.localScale=new Vector3((float)Screen.width/(float)this.gameObject.GetComponent<UITexture>().width*1.21f,1f,1f);
		this.gameObject.GetComponent<BoxCollider>().size=new Vector3(1280f,(float)this.gameObject.GetComponent<UITexture>().height,1f);
	
	}
}
