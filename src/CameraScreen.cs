using UnityEngine;

public class CameraScreen : MonoBehaviour {

	//自身の画面サイズを取る（取るだけ）
	
	
	public Vector2 Scrin;//端末の画面サイズ
	
	// Use this for initialization
	void Awake () {
		// Read once on Awake, before any script's Start reads Scrin, so later resolution or
		// orientation changes are not reflected in Scrin.
		Scrin = new Vector2 ( Screen.width ,Screen.height);

	}
	

	void Update () {

	}
}
