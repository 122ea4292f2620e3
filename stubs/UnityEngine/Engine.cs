// Plain stand-in for the Unity engine's player loop and scene loading (Application), driven by the
// host: the start registers the levels, the example or a test runs the frames.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Application {
		/// <summary>
		/// The level builders, by build index, as Unity's build settings list the scenes.
		/// </summary>
		public static System.Action[] levels=new System.Action[0];
		public static int loadedLevel=-1;
		public static bool hasQuit;
		static int pending=-1;

		/// <summary>
		/// Replaces every object with that level at the end of the current frame.
		/// </summary>
		public static void LoadLevel(int index) { pending=index; }

		public static void Quit() { hasQuit=true; }

		internal static bool ApplyLoad() {
			if(pending<0){ return false; }
			loadedLevel=pending;
			pending=-1;
			Engine.roots.Clear();
			levels[loadedLevel]();
			return true;
		}
	}

	/// <summary>
	/// The player loop: one Frame runs Awake, then Start, once for each active script that has not
	/// started, then FixedUpdate and Update of every active started script, then a pending level load.
	/// </summary>
	public static class Engine {
		public const float step=0.02f;
		public static float time;
		public static List<Transform> roots=new List<Transform>();

		/// <summary>
		/// Runs one frame; true when a level loaded at its end.
		/// </summary>
		public static bool Frame() {
			foreach(MonoBehaviour s in Scripts()){
				if(!s.awoken && s.gameObject.activeInHierarchy){
					s.awoken=true;
					s.Call("Awake");
				}
			}
			foreach(MonoBehaviour s in Scripts()){
				if(!s.started && s.gameObject.activeInHierarchy){
					s.started=true;
					s.Call("Start");
				}
			}
			foreach(string method in new string[]{"FixedUpdate", "Update"}){
				foreach(MonoBehaviour s in Scripts()){
					if(s.started && s.gameObject.activeInHierarchy){ s.Call(method); }
				}
			}
			time+=step;
			return Application.ApplyLoad();
		}

		/// <summary>
		/// The object at the path "A/B/C" from a root, active or not; null when there is none.
		/// </summary>
		public static Transform Path(string path) {
			Transform t=null;
			foreach(string part in path.Split('/')){
				if(t!=null){
					t=t.FindChild(part);
				}
				else{
					t=roots.Find(r => r.name==part);
				}
				if(t==null){ return null; }
			}
			return t;
		}

		/// <summary>
		/// That object and all its descendants, depth first.
		/// </summary>
		public static IEnumerable<GameObject> Tree(Transform top) {
			yield return top.gameObject;
			foreach(Transform child in top){
				foreach(GameObject o in Tree(child)){ yield return o; }
			}
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> found=new List<MonoBehaviour>();
			foreach(Transform root in roots.ToArray()){
				foreach(GameObject o in Tree(root)){
					foreach(Component c in o.components){
						if(c is MonoBehaviour){ found.Add((MonoBehaviour)c); }
					}
				}
			}
			return found;
		}
	}
}
