// The host's part, on the console: registers the levels, loads the menu, then takes one command a
// line from standard input (touches, mouse, keys, slider, spectrum, screen size, NGUI messages,
// frames) and prints what a player would see and hear.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program {

	/// <summary>
	/// Loading level 0 only queues it, and the first frame applies the load and prints "level 0".
	/// After that, each line runs until quit or the end of input, and blank lines are skipped.
	/// </summary>
	static void Main () {
		Scenes.Register();
		Application.LoadLevel(0);
		Frames(1);
		string line;
		while(!Application.hasQuit && (line=Console.ReadLine())!=null){
			string[] w=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
			try{
				if(w.Length>0){ Run(w); }
			}
			catch(Exception e){
				// Script methods run through reflection, which wraps their exceptions, so the
				// inner message is the script's own.
				Console.WriteLine("error: "+(e.InnerException ?? e).Message);
			}
		}
	}

	static void Run (string[] w) {
		// The rest of the words are joined back with single spaces, so a name such as "Main
		// Camera" works. In n, any word that is not a number reads as 0.
		string path=string.Join(" ",w.Skip(1));
		float[] n=w.Skip(1).Select(s => float.TryParse(s,NumberStyles.Float,CultureInfo.InvariantCulture,out float v) ? v : 0f).ToArray();
		switch(w[0]){
			case "press": Find(path).SendMessage("OnPress",true); break;
			case "release": Find(path).SendMessage("OnPress",false); break;
			case "over": Find(path).SendMessage("OnDragOver"); break;
			case "out": Find(path).SendMessage("OnDragOut"); break;
			case "touch":
				// The numbers are read as x y pairs. An odd last number is ignored, and "touch"
				// alone lifts every finger.
				Input.touches=Enumerable.Range(0,n.Length/2).Select(i => new Touch{position=new Vector2(n[2*i],n[2*i+1])}).ToArray();
				break;
			case "mouse":
				// With two numbers the button is held at that point. With fewer it is released and
				// the last position is kept.
				Input.mouseHeld=n.Length>=2;
				Input.mousePosition=Input.mouseHeld ? new Vector3(n[0],n[1],0f) : Input.mousePosition;
				break;
			// An unknown key name makes Enum.Parse throw, and the loop prints that as an error.
			case "key": Input.heldKey=w.Length>1 ? Enum.Parse<KeyCode>(w[1]) : KeyCode.None; break;
			// The last word is the value and the words before it form the path, as in "slider
			// GlobalVolume/Slider 0.5".
			case "slider": Find(string.Join(" ",w.Skip(1).SkipLast(1))).GetComponent<UISlider>().value=n[n.Length-1]; break;
			// Both channels get the same array.
			case "spectrum": AudioListener.spectrum[0]=AudioListener.spectrum[1]=n; break;
			case "screen": Screen.width=(int)n[0]; Screen.height=(int)n[1]; break;
			case "frames": Frames((int)n[0]); break;
			case "show": Show(path); break;
			case "playing":
				foreach(GameObject o in Engine.roots.ToArray().SelectMany(r => Engine.Tree(r))){
					AudioSource a=o.audio;
					if(a!=null && a.isPlaying){
						Console.WriteLine(PathOf(o.transform)+" clip="+a.clip+" volume="+a.volume+" pitch="+a.pitch+" pan="+a.pan);
					}
				}
				break;
			default: Console.WriteLine("unknown command: "+w[0]); break;
		}
	}

	static void Frames (int count) {
		for(int i=0;i<count && !Application.hasQuit;i++){
			if(Engine.Frame()){ Console.WriteLine("level "+Application.loadedLevel); }
			if(Application.hasQuit){ Console.WriteLine("quit"); }
		}
	}

	/// <summary>
	/// Only active objects are found here. Show goes through Engine.Path, so it also finds inactive
	/// ones.
	/// </summary>
	static GameObject Find (string path) {
		GameObject o=GameObject.Find(path);
		if(o==null){ throw new ArgumentException("no active object "+path); }
		return o;
	}

	static void Show (string path) {
		Transform t=Engine.Path(path);
		if(t==null){ throw new ArgumentException("no object "+path); }
		Console.WriteLine(PathOf(t)+" active="+t.gameObject.activeInHierarchy+" localPosition="+t.localPosition+" localScale="+t.localScale);
		UITexture tex=t.GetComponent<UITexture>();
		if(tex!=null){ Console.WriteLine("  UITexture texture="+Text(tex.mainTexture)+" alpha="+tex.alpha+" color="+tex.color); }
		AudioSource a=t.audio;
		if(a!=null){ Console.WriteLine("  AudioSource clip="+Text(a.clip)+" volume="+a.volume+" pitch="+a.pitch+" pan="+a.pan+" playing="+a.isPlaying); }
		foreach(MonoBehaviour s in t.gameObject.GetComponents<MonoBehaviour>()){
			if(s is UITexture){ continue; }
			// Only public instance fields declared by the script's own class are listed. UITexture
			// was already printed above.
			FieldInfo[] fields=s.GetType().GetFields(BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly);
			Console.WriteLine("  "+s.GetType().Name+" "+string.Join(" ",fields.Select(f => f.Name+"="+Text(f.GetValue(s)))));
		}
	}

	static string Text (object value) {
		// Arrays are printed item by item, and nested arrays recurse.
		if(value is Array){ return "["+string.Join(", ",((Array)value).Cast<object>().Select(Text))+"]"; }
		return value==null ? "null" : value.ToString();
	}

	static string PathOf (Transform t) {
		return t.parent==null ? t.name : PathOf(t.parent)+"/"+t.name;
	}
}
