/*
 * Each frame, optionally rescales the start position by the background size against 1080 by 720.
 * It computes Volume from the slider and the mute button, and loads scene 0 on Escape. Other
 * scripts multiply their sound volume by Volume.
 */
using UnityEngine;

public class GlobalVolumeScript : MonoBehaviour {

	//スライダー、ミュートボタンのついたオブジェクトにつける。


	public GameObject Obj_slider;
	public GameObject Obj_mute;
	public GameObject Obj_bg;

	public Texture MuteOnTexture;
	public Texture MuteOffTexture;

	public bool isXFixed;
	public bool isYFixed;


	bool isSoundOn;


	float V_x;
	float V_y;

	public float Volume=1;

	// Use this for initialization
	void Start () {
		V_x=transform.localPosition.x;
		V_y=transform.localPosition.y;

	}
	
	// Update is called once per frame
	void Update () {
		if(isXFixed==true)	{
			// With V_x 540 and a 1280-wide background, the x position becomes 640.
			transform.localPosition=new Vector3(V_x*(Obj_bg.GetComponent<UITexture>().width/1080f),transform.localPosition.y,transform.localPosition.z);
		}
		if(isYFixed==true)	transform.localPosition=new Vector3(transform.localPosition.x,V_y*(Obj_bg.GetComponent<UITexture>().height/720f),transform.localPosition.z);
		Scr_GlobalVolume_update();
		if(Input.GetKey(KeyCode.Escape)){Application.LoadLevel(0);}
	}
    void Scr_GlobalVolume_update(){
		// A 0.5 slider gives about 0.152, so the slider's low half stays quiet.
		Volume=Mathf.Pow(Obj_slider.GetComponent<UISlider>().value,2.72f);
		isSoundOn=Obj_mute.GetComponent<GlobalVolumeMuteScript>().V_mute;
		if(isSoundOn==false){
			Volume=0;
		}

	
	}
}
