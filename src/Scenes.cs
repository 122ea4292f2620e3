/*
 * Builds the scenes for the engine's player loop to load. Register sets a 1280×720 screen and
 * lists Menu and PlayScene as the level builders. Each builder creates root objects through Obj
 * and adds art with Tex, colliders with Box, and the scripts with the field values they start
 * from. Placeholder art is a Texture that has only a name, from Art. Placeholder sounds are silent
 * one-second clips. The play scene wires one shared background object into several scripts. It
 * also hands template objects to the clonner scripts and gives each pattern its own textures and a
 * six-by-six grid of clips.
 */
using UnityEngine;

/// <summary>
/// The start: builds the menu (level 0) and the play scene (level 1) as their scenes hold them, from
/// the real scripts with the inspector values set here, and blank placeholders for art and sounds.
/// </summary>
public class Scenes {

	/// <summary>
	/// These are the y offsets of the six strings, top to bottom. The string rows and the Displey1
	/// lines both use them, so Line i sits level with String i.
	/// </summary>
	static readonly float[] V_string_y={200f,120f,40f,-40f,-120f,-200f};

	/// <summary>
	/// Registers both levels in build order and sets the default screen.
	/// </summary>
	public static void Register () {
		Screen.width=1280;
		Screen.height=720;
		// The array index is the build index: Menu is level 0 and PlayScene is level 1. Calling
		// Register again also resets a screen size that an earlier run changed.
		Application.levels=new System.Action[]{Menu,PlayScene};
	}

	static void Menu () {
		MainCamera();
		GameObject play=Obj("Play",null,0f,0f);
		Tex(play,"play",300,100);
		Box(play,300f,100f);
		play.AddComponent<Play>();
	}

	static void PlayScene () {
		MainCamera();
		// This one background object is passed on as Obj_bg to Displey1, Displey2 and
		// GlobalVolumeScript.
		GameObject bg=Tex(Obj("BG_texture",null,0f,0f),null,1280,720);
		Tex(Obj("Icon",null,-560f,300f),null,100,100);

		GameObject anchor=Tex(Obj("MainAnchor",null,0f,0f),null,1280,720);
		anchor.AddComponent<BoxCollider>();
		anchor.AddComponent<MainAnchorScaler>();
		GameObject lade=Tex(Obj("lade",anchor,-640f,0f),null,20,500);
		// The child Lade is the template that LadeClonnerScript copies. The start-up test expects
		// five (Clone) children under lade at a 1920 width.
		lade.AddComponent<LadeClonnerScript>().Lade_obj=Tex(Obj("Lade",lade,0f,0f),null,20,500);

		GameObject strings=Obj("StringAnchor",anchor,-640f,0f);
		for(int i=0;i<6;i++){
			GameObject str=Obj("String"+(i+1),strings,0f,V_string_y[i]);
			str.AddComponent<Stringer>();
			for(int j=0;j<6;j++){
				// StringCollider is the open string left of the nut, then one button a fret.
				GameObject button=Tex(Obj(j==0 ? "StringCollider" : "StringCollider"+(j+1),str,160f*j-80f,0f),null,150,70);
				Box(button,150f,70f);
				button.AddComponent<AudioSource>();
				button.AddComponent<ColliderScript>();
				Tex(Obj("Light",button,0f,0f),null,150,70).AddComponent<AudioSource>();
			}
		}

		GameObject frets=Obj("FretColliders",anchor,-640f,0f);
		GameObject fret=Tex(Obj("FretCollider",frets,0f,0f),null,160,480);
		Box(fret,160f,480f);
		// The single FretCollider is the template that StringColliderClonner copies.
		frets.AddComponent<StringColliderClonner>().Collider_obj=fret;

		GameObject line=Tex(Obj("DispLine",anchor,0f,0f),"display line",100,4);
		GameObject frame=Tex(Obj("DisplayFrame",Obj("Display",anchor,320f,0f),0f,0f),null,540,500);
		DispStringColliderClonner clonner=frame.AddComponent<DispStringColliderClonner>();
		// DispLine is a 100×4 template, and StringAnchor is given with it. The start-up test
		// expects the copies at the same y values as the strings.
		clonner.Collider_obj=line;
		clonner.StringAnchor_obj=strings;
		// Both pads lie on the same frame at the same size. The tests expect the pattern to decide
		// which one is active.
		GameObject pad1=Obj("Displey1",frame,0f,0f);
		Box(pad1,540f,500f);
		Displey1 disp1=pad1.AddComponent<Displey1>();
		disp1.Obj_bg=bg;
		for(int i=0;i<6;i++){
			disp1.Obj_p[i]=Tex(Obj("Line"+(i+1),pad1,0f,V_string_y[i]),"marker",540,20);
		}
		GameObject pad2=Obj("Displey2",frame,0f,0f);
		Box(pad2,540f,500f);
		pad2.AddComponent<Displey2>().Obj_bg=bg;
		for(int i=1;i<=10;i++){
			// Every point starts parked at x −600. The XY test expects Point2 to stay there until
			// a second finger takes it.
			Tex(Obj("Point"+i,pad2,-600f,0f),"point",100,100);
		}

		GameObject volume=Obj("GlobalVolume",null,440f,320f);
		GlobalVolumeScript global=volume.AddComponent<GlobalVolumeScript>();
		global.Obj_slider=Obj("Slider",volume,-100f,0f);
		global.Obj_slider.AddComponent<UISlider>().value=1f;
		global.Obj_mute=Tex(Obj("Mute",volume,100f,0f),null,60,60);
		Box(global.Obj_mute,60f,60f);
		global.Obj_mute.AddComponent<GlobalVolumeMuteScript>();
		global.Obj_bg=bg;
		global.MuteOnTexture=Art("mute on");
		global.MuteOffTexture=Art("mute off");
		global.isXFixed=true;
		global.isYFixed=true;

		GameObject patterns=Obj("Patterns",null,0f,-320f);
		PatternChanger changer=patterns.AddComponent<PatternChanger>();
		for(int p=1;p<=6;p++){
			PatternScript pattern=Obj("Pattern"+p,patterns,0f,0f).AddComponent<PatternScript>();
			pattern.Obj_disp1=pad1;
			pattern.Obj_disp2=pad2;
			pattern.IconTexture=Art("p"+p+"/icon");
			pattern.BackTexture=Art("p"+p+"/back");
			pattern.LadeTexture=Art("p"+p+"/lade");
			pattern.ButTexture1=Art("p"+p+"/button");
			pattern.ButTexture2=Art("p"+p+"/light");
			pattern.DispText=Art("p"+p+"/display");
			// These are the pattern's own arrays, not copies, so filling sounds[s][f] fills
			// Sounds1 to Sounds6. Each clip is 44100 samples at 44100 Hz, which is one second or
			// 50 frames of 0.02. Fret 0 is the open string, so for example "p2/s3/f1" is pattern
			// 2, string 3, second button.
			AudioClip[][] sounds={pattern.Sounds1,pattern.Sounds2,pattern.Sounds3,pattern.Sounds4,pattern.Sounds5,pattern.Sounds6};
			for(int s=0;s<6;s++){
				for(int f=0;f<6;f++){
					sounds[s][f]=AudioClip.Create("p"+p+"/s"+(s+1)+"/f"+f,44100,1,44100,false);
				}
			}
			// This is true only for patterns 1 to 3. The tests expect pattern 1 to show Displey1
			// and pattern 6 to show Displey2.
			pattern.isDispleyLines=p<=3;
			pattern.S_volume=0.8f;
			pattern.V_col=new Color(1f,1f,1f,1f);
			changer.V_pattern[p-1]=pattern.gameObject;
		}
		Obj("Left",patterns,-100f,0f).AddComponent<SwitcherModScript>().V_mod_amount=-1;
		Obj("Right",patterns,100f,0f).AddComponent<SwitcherModScript>().V_mod_amount=1;
		Obj("FirstPattern",null,0f,0f).AddComponent<FirstPattern>().FirstPatternObj=changer.V_pattern[0];

		GameObject equalizer=Obj("Equalizer",null,-600f,200f);
		equalizer.AddComponent<Ekvalayz>();
		for(int b=1;b<=8;b++){
			GameObject bar=Obj("Bar"+b,equalizer,60f*b,0f);
			bar.AddComponent<EkvBar>();
			for(int s=1;s<=4;s++){
				Tex(Obj("Segment"+s,bar,0f,0f),"segment",100,100);
			}
		}

		GameObject back=Tex(Obj("Back",null,-580f,320f),"back",100,60);
		Box(back,100f,60f);
		back.AddComponent<BackToMenuScript>().Text_on=Art("back on");
	}

	static void MainCamera () {
		GameObject camera=Obj("Main Camera",null,0f,0f);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraScreen>();
	}

	static GameObject Obj (string name,GameObject parent,float x,float y) {
		GameObject obj=new GameObject(name);
		if(parent!=null){
			obj.transform.parent=parent.transform;
		}
		// The parent is set first because the parent setter recomputes localPosition so the world
		// position is kept. Setting the offset before reparenting would have it shifted by the
		// parent's position.
		obj.transform.localPosition=new Vector3(x,y,0f);
		return obj;
	}

	/// <summary>
	/// Adds a UITexture of that size showing a placeholder of that name, or nothing when null.
	/// </summary>
	static GameObject Tex (GameObject obj,string texture,int width,int height) {
		UITexture tex=obj.AddComponent<UITexture>();
		// It returns the object, so calls can chain, as in Tex(Obj(...),...).
		tex.mainTexture=texture==null ? null : Art(texture);
		tex.width=width;
		tex.height=height;
		return obj;
	}

	static void Box (GameObject obj,float width,float height) {
		obj.AddComponent<BoxCollider>().size=new Vector3(width,height,1f);
	}

	static Texture Art (string name) {
		// The tests compare only this name, for example "p2/icon".
		Texture texture=new Texture();
		texture.name=name;
		return texture;
	}
}
