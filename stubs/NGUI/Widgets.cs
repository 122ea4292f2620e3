// Small stand-in for NGUI's UITexture and UISlider, written from their callers: the values the
// scripts set and read, drawn by nobody.
using UnityEngine;

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
	public Color color=new Color(1f,1f,1f,1f);
	public int width=100;
	public int height=100;
	public int depth;

	public float alpha { get { return color.a; } set { color.a=value; } }
}

public class UISlider : MonoBehaviour {
	public float value;
}
