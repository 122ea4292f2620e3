/*
 * Lights six horizontal strip panels and plays a string sound when one is first touched. NGUI's
 * OnPress and OnDragOver only raise isPressed. FixedUpdate then maps each touch, or the mouse when
 * there are no touches, into this widget's local space. Scr_touch marks the first panel whose
 * height matches a point inside the BoxCollider. A panel touched while not at full alpha plays its
 * string's sound. Untouched panels fade toward 0.5.
 */
using UnityEngine;

public class Displey1 : MonoBehaviour {

	private const int Num=6;
	private int k_max;
	private int k;

	public float V_height_col=35f;

	public GameObject Obj_bg;
	public GameObject[] Obj_p=new GameObject[Num];
	/// <summary>
	/// Cleared at the start of every FixedUpdate, so it only reflects touches seen in that step.
	/// </summary>
	private bool[] isTuched=new bool[Num];

	GameObject[] Obj_string=new GameObject[Num];

	bool isPressed;

	GameObject Obj_volume;

	public float V_sound_v=1f;




	void Start () {
		Input.multiTouchEnabled=true;
		// Index i here pairs with Obj_p[i]; the strings are found by name three parents up.
		Obj_string[0]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String1").gameObject;
		Obj_string[1]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String2").gameObject;
		Obj_string[2]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String3").gameObject;
		Obj_string[3]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String4").gameObject;
		Obj_string[4]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String5").gameObject;
		Obj_string[5]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String6").gameObject;
		Obj_volume=GameObject.Find("GlobalVolume");
	
	}





	void Update () {



	}
	void FixedUpdate(){

		for(int i=0;i<Num;i++){
			isTuched[i]=false;
		}
		//画面操作
		if(isPressed){
			// Scr_touch sets isPressed again, so a touch that stays inside keeps processing going
			// without new NGUI events.
			isPressed=false;
			k_max=Input.touchCount;
			if(k_max>0){
				k=0;
				while(k<k_max){
					Vector3 screenTouchPoint=new Vector3();
					// The normalized position minus 0.5, times the background width, gives an
					// offset from the background centre. The two ancestors' offsets are then
					// removed. For example, with a 1280-wide background and a touch at three
					// quarters of the screen width, the offset is 320 before that subtraction.
					screenTouchPoint.x=((Input.GetTouch(k).position.x/Screen.width)-0.5f)*Obj_bg.GetComponent<UITexture>().width-transform.parent.parent.localPosition.x-transform.parent.parent.parent.localPosition.x;
					screenTouchPoint.y=((Input.GetTouch(k).position.y/Screen.height)-0.5f)*Obj_bg.GetComponent<UITexture>().height-transform.parent.parent.localPosition.y-transform.parent.parent.parent.localPosition.y;


					// The collider is treated as centred on this object's origin; points outside
					// all four edges are dropped.
					if(screenTouchPoint.x>-0.5f*GetComponent<BoxCollider>().size.x)
					{
						if(screenTouchPoint.x<+0.5f*GetComponent<BoxCollider>().size.x){
							if(screenTouchPoint.y>-0.5f*GetComponent<BoxCollider>().size.y)
							{
								if(screenTouchPoint.y<+0.5f*GetComponent<BoxCollider>().size.y){

									Scr_touch(screenTouchPoint.x,screenTouchPoint.y);
								}
							}
						}


					}
					k+=1;
				}
			}
			else
			{
				if(Input.GetMouseButton(0)){
					
					
					
					Vector3 screenTouchPoint=new Vector3();
					screenTouchPoint.x=((Input.mousePosition.x/Screen.width)-0.5f)*Obj_bg.GetComponent<UITexture>().width-transform.parent.parent.localPosition.x-transform.parent.parent.parent.localPosition.x;
					screenTouchPoint.y=((Input.mousePosition.y/Screen.height)-0.5f)*Obj_bg.GetComponent<UITexture>().height-transform.parent.parent.localPosition.y-transform.parent.parent.parent.localPosition.y;

					if(screenTouchPoint.x>-0.5f*GetComponent<BoxCollider>().size.x)
					{
						if(screenTouchPoint.x<+0.5f*GetComponent<BoxCollider>().size.x){
							if(screenTouchPoint.y>-0.5f*GetComponent<BoxCollider>().size.y)
							{
								if(screenTouchPoint.y<+0.5f*GetComponent<BoxCollider>().size.y){
									
									Scr_touch(screenTouchPoint.x,screenTouchPoint.y);
								}
							}
						}
						
						
					}
					
					
					
					
				}
			}
			
			
		}

		//処理


		for(int i=0;i<Num;i++){
			if(isTuched[i]){

				// Touched panels are pinned at alpha 1, so any other alpha means this is the first
				// step of contact.
				if(Obj_p[i].GetComponent<UITexture>().alpha!=1f){
					//最初に触れた
					//音をならす
					int k=0;
					int m=0;
					// Picks the lowest pressed collider from index 1 up; if none is pressed, k
					// stays 0 and collider 0 sounds.
					for(m=1;m<Num;m++){
						if(Obj_string[i].GetComponent<Stringer>().String[m].GetComponent<ColliderScript>().isPressed){
							k=m;
							break;
						}
					}
					// Volume is this panel's V_sound_v times the GlobalVolume object's Volume,
					// which is 0 while muted.
					Obj_string[i].GetComponent<Stringer>().String[k].audio.volume=V_sound_v*Obj_volume.GetComponent<GlobalVolumeScript>().Volume;
					Obj_string[i].GetComponent<Stringer>().String[k].GetComponent<ColliderScript>().ScrPlaySound();
				}

				Obj_p[i].GetComponent<UITexture>().alpha=1f;
				
			}
			else{
				if(Obj_p[i].GetComponent<UITexture>().alpha>0.5f){

					// At 0.05 per step, a panel falls from 1 to the 0.5 floor in ten fixed steps.
					Obj_p[i].GetComponent<UITexture>().alpha-=0.05f;
					
				}
				else
				{Obj_p[i].GetComponent<UITexture>().alpha=0.5f;
				}
			}
		}
	}
	/// <summary>
	/// Only Vy is tested: a band of ±V_height_col around each panel's y. The break gives each touch
	/// to the lowest matching index.
	/// </summary>
	void Scr_touch(float Vx,float Vy){
		isPressed=true;
		for(int i=0;i<Num;i++){
			if(Vy<(Obj_p[i].transform.localPosition.y+V_height_col)){
				if(Vy>(Obj_p[i].transform.localPosition.y-V_height_col)){
					isTuched[i]=true;
					break;
				}
			}
		}
	}
	private float Scr_dist(float Vx1,float Vy1,float Vx2,float Vy2){
		return Mathf.Pow(Mathf.Pow(Vx2-Vx1,2f)+Mathf.Pow(Vy2-Vy1,2f),0.5f);
	}
	/// <summary>
	/// Returns the point's smallest distance to the edges of a ±V_dist_x by ±V_dist_y box, capped
	/// at 150 and divided by 100. For example, (200,0) with 270 and 250 gives min(270, 70, 470,
	/// 250, 250) = 70, which returns 0.7.
	/// </summary>
	private float Scr_dist_scale(float Vx,float Vy,float V_dist_x,float V_dist_y){
		float value;
		value=V_dist_x;
		if((V_dist_x-Vx)<value){
			
			value=V_dist_x-Vx;
		}
		
		if((V_dist_x+Vx)<value){
			
			value=V_dist_x+Vx;
		}

		
		if((V_dist_y-Vy)<value){
			
			value=V_dist_y-Vy;
		}

		
		if((V_dist_y+Vy)<value){
			
			value=V_dist_y+Vy;
		}
		if(value<0){
			print(value);}

		
		if(value>150f){
			value=150f;
		}
		return value/100;
	}
	/// <summary>
	/// Only raises the flag; all hit testing is deferred to FixedUpdate.
	/// </summary>
	void OnPress(bool pressed)
	{
		if(pressed){
			isPressed=true;
		}}
	void OnDragOver()
	{
		isPressed=true;
	}

}
