using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state (the loaded level, Input, Screen): no test runs in parallel.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// Plays the host for the tests as the example does: registers the start's levels, loads one and
/// runs frames, with input set between them.
/// </summary>
static class Host {
	public const string Pad1="MainAnchor/Display/DisplayFrame/Displey1";
	public const string Pad2="MainAnchor/Display/DisplayFrame/Displey2";

	/// <summary>
	/// Loads that level and runs it for some frames, with no input held.
	/// </summary>
	public static void Open(int level, int frames) {
		Scenes.Register();
		Input.touches=new Touch[0];
		Input.mouseHeld=false;
		Input.heldKey=KeyCode.None;
		AudioListener.spectrum=new float[2][];
		Application.hasQuit=false;
		Application.LoadLevel(level);
		Frames(1+frames);
	}

	/// <summary>
	/// Runs that many frames; true when a level loaded.
	/// </summary>
	public static bool Frames(int count) {
		bool loaded=false;
		for(int i=0;i<count;i++){
			loaded|=Engine.Frame();
		}
		return loaded;
	}

	public static GameObject Obj(string path) { return Engine.Path(path).gameObject; }
	public static UITexture Tex(string path) { return Obj(path).GetComponent<UITexture>(); }
	public static AudioSource Audio(string path) { return Obj(path).audio; }
	public static void Press(string path) { GameObject.Find(path).SendMessage("OnPress",true); }

	public static void Touch(params float[] xy) {
		Input.touches=Enumerable.Range(0,xy.Length/2).Select(i => new Touch{position=new Vector2(xy[2*i],xy[2*i+1])}).ToArray();
	}

	public static string Button(int str, string button) { return "MainAnchor/StringAnchor/String"+str+"/"+button; }

	/// <summary>
	/// The paths of every sounding AudioSource.
	/// </summary>
	public static string[] Playing() {
		return Engine.roots.SelectMany(r => Engine.Tree(r)).Where(o => o.audio!=null && o.audio.isPlaying).Select(o => o.transform.parent.name+"/"+o.name).ToArray();
	}
}
