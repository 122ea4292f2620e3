// Plain stand-in for the Unity engine's object model (Object, Component, MonoBehaviour, GameObject,
// Transform): only what the scripts call, plus what the start, the example and the tests need.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public override string ToString() { return name; }

		/// <summary>
		/// Copies a GameObject, its components' fields and its children, as a root named
		/// "name(Clone)" at that position; rotation is always identity here.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy=((GameObject)original).Copy(null);
			copy.name=original.name+"(Clone)";
			copy.transform.localPosition=position;
			return copy;
		}

		internal Object Clone() { return (Object)MemberwiseClone(); }
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } }

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;

		public static void print(object message) { System.Console.WriteLine(message); }

		/// <summary>
		/// Calls the script's method of that name, private or not, if it has one, with the value
		/// when the method takes one.
		/// </summary>
		internal void Call(string method, object value=null) {
			MethodInfo m=GetType().GetMethod(method, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if(m!=null){
				m.Invoke(this, m.GetParameters().Length==0 ? null : new object[]{value});
			}
		}
	}

	public class GameObject : Object {
		internal List<Component> components=new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name) {
			this.name=name;
			activeSelf=true;
			transform=AddComponent<Transform>();
			Engine.roots.Add(transform);
		}

		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent==null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf=value; }

		public T AddComponent<T>() where T : Component, new() {
			T c=new T();
			c.gameObject=this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			T[] all=GetComponents<T>();
			return all.Length>0 ? all[0] : null;
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// This object's and its active descendants' components of that type, if it is active.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found=new List<T>();
			foreach(GameObject o in Engine.Tree(transform)){
				T c=o.GetComponent<T>();
				if(c!=null && o.activeInHierarchy){ found.Add(c); }
			}
			return found.ToArray();
		}

		/// <summary>
		/// The first active object of that name, or the active object at the path "A/B/C" from a
		/// root.
		/// </summary>
		public static GameObject Find(string name) {
			if(name.Contains("/")){
				Transform t=Engine.Path(name);
				return t!=null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			foreach(Transform root in Engine.roots.ToArray()){
				foreach(GameObject o in Engine.Tree(root)){
					if(o.name==name && o.activeInHierarchy){ return o; }
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the method of that name on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value=null) {
			foreach(Component c in components.ToArray()){
				if(c is MonoBehaviour){ ((MonoBehaviour)c).Call(methodName, value); }
			}
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy=new GameObject(name);
			copy.transform.parent=parent;
			copy.transform.localPosition=transform.localPosition;
			copy.transform.localScale=transform.localScale;
			copy.activeSelf=activeSelf;
			foreach(Component c in components){
				if(c is Transform){ continue; }
				Component k=(Component)c.Clone();
				k.gameObject=copy;
				if(k is MonoBehaviour){ ((MonoBehaviour)k).awoken=((MonoBehaviour)k).started=false; }
				copy.components.Add(k);
			}
			foreach(Transform child in transform){
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}

	/// <summary>
	/// Position and scale only; rotation is always identity.
	/// </summary>
	public class Transform : Component, IEnumerable {
		Transform mParent;
		List<Transform> children=new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale=new Vector3(1f,1f,1f);

		public Vector3 position { get { return mParent==null ? localPosition : mParent.position+Mul(mParent.lossyScale, localPosition); } }
		public Vector3 lossyScale { get { return mParent==null ? localScale : Mul(mParent.lossyScale, localScale); } }
		public int childCount { get { return children.Count; } }

		/// <summary>
		/// Setting it keeps the world position and scale.
		/// </summary>
		public Transform parent {
			get { return mParent; }
			set {
				Vector3 pos=position;
				Vector3 scale=lossyScale;
				(mParent==null ? Engine.roots : mParent.children).Remove(this);
				mParent=value;
				(value==null ? Engine.roots : value.children).Add(this);
				Vector3 origin=value==null ? new Vector3(0f,0f,0f) : value.position;
				Vector3 unit=value==null ? new Vector3(1f,1f,1f) : value.lossyScale;
				localPosition=Div(pos-origin, unit);
				localScale=Div(scale, unit);
			}
		}

		public Transform FindChild(string name) {
			foreach(Transform c in children){
				if(c.name==name){ return c; }
			}
			return null;
		}

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Walks a copy of the direct children, so a child may be added or moved away meanwhile.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x*b.x, a.y*b.y, a.z*b.z); }
		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(a.x/b.x, a.y/b.y, a.z/b.z); }
	}
}
