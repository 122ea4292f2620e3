// Plain stand-in for the Unity engine's screen, input, camera, collider and texture. The host sets
// the public static fields (screen size, touches, mouse, held key) between frames.
namespace UnityEngine {

	public static class Screen {
		public static int width=1280;
		public static int height=720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep=-1;
	}

	public enum KeyCode { None, Escape }

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static bool multiTouchEnabled;
		public static Touch[] touches=new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static KeyCode heldKey;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return button==0 && mouseHeld; }
		public static bool GetKey(KeyCode key) { return key!=KeyCode.None && key==heldKey; }
	}

	public class Camera : Component {
		public int pixelWidth { get { return Screen.width; } }
	}

	public class BoxCollider : Component {
		public Vector3 size=new Vector3(1f,1f,1f);
	}

	/// <summary>
	/// A blank placeholder: it has only a name.
	/// </summary>
	public class Texture : Object {
	}
}
