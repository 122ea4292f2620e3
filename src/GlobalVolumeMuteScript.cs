/*
 * Toggles the mute state read by the parent GlobalVolumeScript; V_mute true means sound on. Each
 * press flips the flag and swaps the button texture.
 */
using UnityEngine;

public class GlobalVolumeMuteScript : MonoBehaviour {

	public bool V_mute=true;//ミュートならfalse

	GameObject Obj_volume;
	Texture btnOn;
	Texture btnOff;

	void Start () {
		Obj_volume=transform.parent.gameObject;
		btnOn=Obj_volume.GetComponent<GlobalVolumeScript>().MuteOnTexture;
		btnOff=Obj_volume.GetComponent<GlobalVolumeScript>().MuteOffTexture;
		// Always starts on btnOn, whatever V_mute was set to in the inspector.
		GetComponent<UITexture>().mainTexture=btnOn;

	}
	


	void Update () {

	}
	void OnPress(bool pressed)
	{
		if(pressed){
			OnPressDown();
		}
	}
	void OnPressDown()
	{
		if(V_mute==true){
			V_mute=false;
			GetComponent<UITexture>().mainTexture=btnOff;
		}
		else{
			V_mute=true;
			GetComponent<UITexture>().mainTexture=btnOn;
		}
	}
			
}
