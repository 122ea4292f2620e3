/*
 * Drives up to ten touch markers whose combined position bends string sounds. Each Update maps
 * touches into local space as in the six-strip display. Scr_touch moves a live marker onto a
 * nearby touch or takes a parked one. Taking a parked marker also starts every pressed string
 * collider's sound into a free Obj_hold slot. SoundsUpdater maps the alpha-weighted marker centre
 * to pitch, pan and volume for all held sounds. In an Update with no press, held sounds are handed
 * back to their ColliderScript and the slots freed. Untouched markers fade out and are parked at x
 * = -600.
 */
using UnityEngine;

public class Displey2 : MonoBehaviour {
	
	private const int Num=10;
	private int k_max;
	private int k;
	
	public GameObject Obj_bg;
	/// <summary>
	/// Filled from the first ten children, so this object needs at least ten.
	/// </summary>
	GameObject[] Obj_p=new GameObject[Num];
	private bool[] isTuched=new bool[Num];
	
	GameObject[] Obj_string=new GameObject[6];
	/// <summary>
	/// Sounds currently under touch control; null marks a free slot.
	/// </summary>
	GameObject[] Obj_hold=new GameObject[Num];
	
	
	bool isPressed;
	
	/// <summary>
	/// Set by SoundsUpdater and used when a new sound starts.
	/// </summary>
	float V_pitch;
	float V_pan;
	float V_volume;
	
	GameObject Obj_volume;

	public float V_sound_v=1f;


	void Start () {
		Input.multiTouchEnabled=true;
		for(int i=0;i<Num;i++){
			Obj_p[i]=transform.GetChild(i).gameObject;
		}
		for(int i=0;i<Num;i++){
			Obj_hold[i]=null;
		}
		Obj_string[0]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String1").gameObject;
		Obj_string[1]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String2").gameObject;
		Obj_string[2]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String3").gameObject;
		Obj_string[3]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String4").gameObject;
		Obj_string[4]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String5").gameObject;
		Obj_string[5]=transform.parent.parent.parent.FindChild("StringAnchor").FindChild("String6").gameObject;
		Obj_volume=GameObject.Find("GlobalVolume");
		
	}
	
	
	
	
	
	void Update () {
		
		for(int i=0;i<Num;i++){
			isTuched[i]=false;
		}
		//画面操作
		if(isPressed){
			// As in Displey1, Scr_touch re-raises this flag, so a held touch keeps the branch
			// active.
			isPressed=false;
			k_max=Input.touchCount;
			if(k_max>0){
				k=0;
				while(k<k_max){
					Vector3 screenTouchPoint=new Vector3();
					screenTouchPoint.x=((Input.GetTouch(k).position.x/Screen.width)-0.5f)*Obj_bg.GetComponent<UITexture>().width-transform.parent.parent.localPosition.x-transform.parent.parent.parent.localPosition.x;
					screenTouchPoint.y=((Input.GetTouch(k).position.y/Screen.height)-0.5f)*Obj_bg.GetComponent<UITexture>().height-transform.parent.parent.localPosition.y-transform.parent.parent.parent.localPosition.y;
					
					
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
		else{
			// The release path: each held source's current volume is copied to ColliderScript.Vol
			// with isOutput set, so that script takes over the sound.
			for(int i=0;i<Num;i++){	
				if(Obj_hold[i]!=null){
					Obj_hold[i].GetComponent<ColliderScript>().Vol=Obj_hold[i].audio.volume;
					Obj_hold[i].GetComponent<ColliderScript>().isOutput=true;
					Obj_hold[i]=null;
				}
			}
		}
		
		for(int i=0;i<Num;i++){
			
			
				
				if(isTuched[i]){
					
					Obj_p[i].GetComponent<UITexture>().alpha=1f;
					
				}
				else {
			
				if(Obj_p[i].GetComponent<UITexture>().alpha>0f){
					
					// Ten updates take a marker from 1 to about 0, after which it is parked.
					Obj_p[i].GetComponent<UITexture>().alpha-=0.1f;
					
				}
				else
				{
					// x = -600 is below -500, so Scr_touch can reuse the marker, and below -490,
					// so SoundsUpdater ignores it.
					Obj_p[i].transform.localPosition=new Vector3(-600,0f,0f);
				}
			}
			
			
			
			
		}
	}
	void Scr_touch(float Vx,float Vy){
		isPressed=true;
		// Refreshes V_pitch, V_pan and V_volume before any new sound is started below.
		SoundsUpdater();
		bool isFound=false;
		// A marker within 125 units whose alpha is above 0.9, still near the 1 set while touched,
		// follows the touch; the first such index wins.
		for(int i=0;i<Num;i++){
			//どれかのコライダーに触れたか
			//距離が125以下遠いグリグリじゃなかった
			if((Scr_dist(Vx,Vy,Obj_p[i].transform.localPosition.x,Obj_p[i].transform.localPosition.y)<125)&&(Obj_p[i].GetComponent<UITexture>().alpha>0.9f)){
				isFound=true;
				Obj_p[i].transform.localPosition=new Vector3(Vx,Vy,0f);
				// Markers shrink near the edges. At (0,0) the edge distance is 250, capped to 150,
				// giving scale 1.5; at (200,0) the scale is 0.7.
				float value=Scr_dist_scale(Vx,Vy,270,250);
				Obj_p[i].transform.localScale=new Vector3(value,value,1f);
				
				
				isTuched[i]=true;
				break;

			}
		}
		if(isFound==false){
			//とおいコライダーを探す
			for(int i=0;i<Num;i++){
				// Reached only when no live marker was near, so each new contact claims one parked
				// marker.
				if(Obj_p[i].transform.localPosition.x<-500){
					
					Obj_p[i].transform.localPosition=new Vector3(Vx,Vy,0f);
					float value=Scr_dist_scale(Vx,Vy,270,250);
					Obj_p[i].transform.localScale=new Vector3(value,value,1f);
					
					isTuched[i]=true;
					
					// Scans six strings by six colliders. Every pressed collider takes the lowest
					// free slot; when all ten slots are full, that sound is not started.
					for(int k=0;k<6;k++){
						for(int l=0;l<6;l++){
							if(Obj_string[k].GetComponent<Stringer>().String[l].GetComponent<ColliderScript>().isPressed){
								for(int m=0;m<Num;m++){
									if(Obj_hold[m]==null){

										Obj_hold[m]=Obj_string[k].GetComponent<Stringer>().String[l];
										// Volume is set before ScrPlaySound, while pitch and pan
										// are applied right after it.
										Obj_hold[m].audio.volume=V_sound_v*V_volume*Obj_volume.GetComponent<GlobalVolumeScript>().Volume;
										Obj_hold[m].GetComponent<ColliderScript>().ScrPlaySound();
										Obj_hold[m].audio.pitch=V_pitch;
										Obj_hold[m].audio.pan=V_pan;
										break;
									}

								}

							}
						
						}
					}
					// Recomputes with the new marker included, so the new sound's pitch and pan
					// move at once.
					SoundsUpdater();
					
					
					
					break;
				}
			}
		}
		
		SoundsUpdater();
	}
	private float Scr_dist(float Vx1,float Vy1,float Vx2,float Vy2){
		return Mathf.Pow(Mathf.Pow(Vx2-Vx1,2f)+Mathf.Pow(Vy2-Vy1,2f),0.5f);
	}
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
	/// Averages the positions of markers with x above -490, weighted by alpha. V_num is raised to
	/// at least 1, so faint or single markers are divided by 1 rather than their small alpha sum.
	/// </summary>
	void SoundsUpdater(){
		float V_posx=0;
		float V_posy=0;
		float V_num=0;
		
		for(int i=0;i<Num;i++){
			if(Obj_p[i].transform.localPosition.x>-490){
				if(Obj_p[i].GetComponent<UITexture>().alpha>=0f){
					V_posx+=(Obj_p[i].transform.localPosition.x*Obj_p[i].GetComponent<UITexture>().alpha);
					V_posy+=(Obj_p[i].transform.localPosition.y*Obj_p[i].GetComponent<UITexture>().alpha);
					V_num+=Obj_p[i].GetComponent<UITexture>().alpha;
				}
			}
			
		}
		if(V_num<1){
			V_num=1f;
		}
		
		if (V_num==0){
			V_volume=1;
			V_pitch=1;
			V_pan=0;
		}
		else{
			
			// Volume falls with the square of |y|/550. Pitch is 1 - x/450 and pan is x/450. For
			// example, one full marker at (225,-275) gives volume 0.25, pitch 0.5 and pan 0.5.
			V_volume=Mathf.Pow(1-Mathf.Abs(V_posy)/(V_num*(270+280)),2f);
			V_pitch=1-V_posx/(V_num*(270+180));
			V_pan=V_posx/(V_num*(270+180));
		}
		//pitch---->x,pan--->x,音量y;
		for(int i=0;i<Num;i++){
			// Every held sound gets the same values, so all touched strings bend together.
			if(Obj_hold[i]!=null){	
				Obj_hold[i].audio.volume=V_sound_v*V_volume*Obj_volume.GetComponent<GlobalVolumeScript>().Volume;
				Obj_hold[i].audio.pitch=V_pitch;
				Obj_hold[i].audio.pan=V_pan;
			}
		}
		
		
	}
	/// <summary>
	/// Only raises the flag; Update does the work.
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
