/*
 * Runs a two-press back-to-menu button. The first press plays a shrink-and-grow pulse that swaps
 * in Text_on, then opens a window of about V_timer_max Update frames in which a second press loads
 * scene 0. After that, a second pulse restores the starting texture and the button goes idle
 * again.
 */
using UnityEngine;

public class BackToMenuScript : MonoBehaviour {
	
	public Texture Text_on;
	/// <summary>
	/// Captured in Start from the UITexture, so it holds whatever texture the widget showed at
	/// startup.
	/// </summary>
	Texture Text_off;
	
	/// <summary>
	/// Animation phase: 0 idle, 1 shrink, 2 grow, 3 wait, 4 shrink, 5 grow.
	/// </summary>
	int V_state=0;
	int V_timer=0;
	int V_texture=0;
	
	bool isActive=true;
	int V_timer_max=50;
	
	void Start () {

		Text_off=GetComponent<UITexture>().mainTexture;
		
	}
	/// <summary>
	/// Scale moves by 0.1 per frame, so each shrink from 1 down to about 0.6 takes about four
	/// frames.
	/// </summary>
	void Update () {
		if(V_state==1){
			if(transform.localScale.x>0.6f){
				transform.localScale=new Vector3(transform.localScale.x-0.1f,transform.localScale.x-0.1f,1f);
			}
			else{
				V_state=2;
				V_texture=1;
			}
		}
		else if(V_state==2){
			if(transform.localScale.x<1){
				transform.localScale=new Vector3(transform.localScale.x+0.1f,transform.localScale.x+0.1f,1f);
			}
			else{
				V_state=3;
				transform.localScale=new Vector3(1f,1f,1f);
				// The timer counts down once per frame and the state advances only when it goes
				// below zero, so the wait is V_timer_max+1 frames.
				V_timer=V_timer_max;
			}
		}
		else if(V_state==3){
			V_timer-=1;
			if(V_timer<0){
				V_state=4;
			}
		}
		else if(V_state==4){
			if(transform.localScale.x>0.6f){
				transform.localScale=new Vector3(transform.localScale.x-0.1f,transform.localScale.x-0.1f,1f);
			}
			else{
				V_state=5;
				V_texture=2;
			}
		}
		else if(V_state==5){
			if(transform.localScale.x<1){
				transform.localScale=new Vector3(transform.localScale.x+0.1f,transform.localScale.x+0.1f,1f);
			}
			else{
				V_state=0;
				transform.localScale=new Vector3(1f,1f,1f);
				V_timer=V_timer_max;
			}
		}
	}
	/// <summary>
	/// V_texture is a one-shot request from Update; it is cleared here, so the swap happens once.
	/// </summary>
	void FixedUpdate () {
		if(V_texture==1){
			GetComponent<UITexture>().mainTexture=Text_on;
		}
		else{
			if(V_texture==2){
				GetComponent<UITexture>().mainTexture=Text_off;}
		}
		V_texture=0;
	}
	void OnPress(bool pressed)
	{
		if(pressed){
			if(isActive==true){
				// Presses in states 1, 2, 4 and 5 are ignored.
				if(V_state==0){
					V_state=1;
					
				}
				else if(V_state==3){
					Application.LoadLevel(0);
				}
				
				
			}
		}}
	
}
