/*
 * Checks pattern switching through the Left and Right objects: which textures and clips reach the
 * buttons, lights, lade, display, icon and background, and which pad is active. It also checks the
 * equaliser bars, fed from AudioListener.spectrum, and the layout the play scene builds from the
 * screen size. That layout is checked both for the usual start order and with the camera's scripts
 * starting last.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PatternTests {

	static int Stage() { return Host.Obj("Patterns").GetComponent<PatternChanger>().V_stage; }

	[Fact]
	public void RightAppliesTheNextPatternsTexturesAndClips() {
		Host.Open(1,6);
		Host.Press("Patterns/Right");
		Host.Frames(2);
		// StringCollider2 on string 3 is expected to carry Sounds3[1], the same clip as its Light.
		Assert.Equal("p2/s3/f1",Host.Audio(Host.Button(3,"StringCollider2")).clip.name);
		Assert.Equal("p2/s3/f1",Host.Audio(Host.Button(3,"StringCollider2/Light")).clip.name);
		Assert.Equal("p2/light",Host.Tex(Host.Button(6,"StringCollider6/Light")).mainTexture.name);
		Assert.Equal("p2/button",Host.Tex(Host.Button(6,"StringCollider6")).mainTexture.name);
		Assert.Equal("p2/display",Host.Tex("MainAnchor/Display/DisplayFrame").mainTexture.name);
		Assert.Equal("p2/icon",Host.Tex("Icon").mainTexture.name);
		Assert.Equal("p2/back",Host.Tex("MainAnchor").mainTexture.name);
		Assert.Equal("p2/back",Host.Tex("BG_texture").mainTexture.name);
		Assert.All(Engine.Tree(Host.Obj("MainAnchor/lade").transform),o => Assert.Equal("p2/lade",o.GetComponent<UITexture>().mainTexture.name));
	}

	[Fact]
	public void PatternsWrapBothWaysAndChooseThePad() {
		Host.Open(1,6);
		Host.Press("Patterns/Left");
		Host.Frames(2);
		Assert.Equal(5,Stage());
		Assert.Equal("p6/icon",Host.Tex("Icon").mainTexture.name);
		Assert.False(Host.Obj(Host.Pad1).activeInHierarchy);
		Assert.True(Host.Obj(Host.Pad2).activeInHierarchy);
		Assert.Equal(0.8f,Host.Obj(Host.Pad2).GetComponent<Displey2>().V_sound_v);

		Host.Press("Patterns/Right");
		Host.Frames(2);
		Assert.Equal(0,Stage());
		Assert.True(Host.Obj(Host.Pad1).activeInHierarchy);
		Assert.False(Host.Obj(Host.Pad2).activeInHierarchy);
	}

	static float Bar(int b) { return Host.Obj("Equalizer/Bar"+b).GetComponent<EkvBar>().V_value; }

	[Fact]
	public void EqualiserBarsLightTheirSegmentsInProportion() {
		Host.Open(1,2);
		// 0.6 filled over four segments is 2.4 segments, so the expected alphas are 1, 1, 0.4 and
		// 0.
		AudioListener.spectrum[0]=AudioListener.spectrum[1]=new float[]{0f,0f,0.3f};
		Host.Frames(2);
		Assert.Equal(0.6f,Bar(1),4);
		float[] alphas=Enumerable.Range(1,4).Select(s => Host.Tex("Equalizer/Bar1/Segment"+s).alpha).ToArray();
		Assert.Equal(new[]{1f,1f,0.4f,0f},alphas.Select(a => (float)System.Math.Round(a,4)));
	}

	[Fact]
	public void EqualiserBarsRiseAtOnceFallSlowlyAndAreScaledPastWeight64() {
		Host.Open(1,2);
		float[] spectrum=new float[64];
		spectrum[63]=1f;
		spectrum[2]=1f;
		AudioListener.spectrum[0]=AudioListener.spectrum[1]=spectrum;
		Host.Frames(1);
		// Here each value is weighted by the cube of its bin over both channels, 2³ = 8 and 63³,
		// summed for the two channels. Because that total passes 64, the expected Bar1 is
		// 2·8·64/total/8, about 0.000256.
		float total=2f*(8f+63f*63f*63f);
		Assert.Equal(2f*8f*64f/total/8f,Bar(1),5);
		Assert.Equal(1f,Bar(8));

		AudioListener.spectrum[0]=AudioListener.spectrum[1]=null;
		Host.Frames(3);
		// With no spectrum, Bar8 is expected to fall from 1 to 0.85 over three frames, which is
		// 0.05 a frame.
		Assert.Equal(0.85f,Bar(8),4);
		Assert.Equal(0f,Bar(1));
	}

	[Fact]
	public void StartUpLayoutFollowsTheScreenWidth() {
		Host.Open(0,1);
		Screen.width=1920;
		Screen.height=1080;
		Host.Press("Play");
		Host.Frames(3);
		Assert.Equal(new Vector2(1920f,1080f),Host.Obj("Main Camera").GetComponent<CameraScreen>().Scrin);
		// The copies are spaced 240 apart. The fret copies sit halfway between them, at 120 and so
		// on.
		Assert.Equal(new[]{240f,480f,720f,960f,1200f},Xs("MainAnchor/lade"));
		Assert.Equal(new[]{120f,360f,600f,840f,1080f},Xs("MainAnchor/FretColliders"));
		Transform[] lines=Clones("MainAnchor/Display/DisplayFrame");
		Assert.Equal(new[]{200f,120f,40f,-40f,-120f,-200f},lines.Select(t => t.localPosition.y));
		// 9.6 stretches the 100-wide DispLine to 960 pixels.
		Assert.All(lines,t => Assert.Equal(9.6f,t.localScale.x,4));
		Assert.All(lines,t => Assert.Equal(0f,t.localPosition.x));
		Transform anchor=Host.Obj("MainAnchor").transform;
		Assert.Equal(1920f/1280f*1.21f,anchor.localScale.x,4);
		Assert.Equal(new Vector3(1280f,720f,1f),anchor.GetComponent<BoxCollider>().size);
		// Scripts start in no set order: the same layout when the camera's scripts start last.
		Application.LoadLevel(1);
		Host.Frames(1);
		Transform camera=Host.Obj("Main Camera").transform;
		// Engine.Frame starts scripts in the order of roots, so moving the camera to the end
		// starts its scripts last.
		Engine.roots.Remove(camera);
		Engine.roots.Add(camera);
		Host.Frames(1);
		Assert.All(Clones("MainAnchor/Display/DisplayFrame"),t => Assert.Equal(9.6f,t.localScale.x,4));
		Assert.Equal(new[]{240f,480f,720f,960f,1200f},Xs("MainAnchor/lade"));
		Assert.Equal(new[]{120f,360f,600f,840f,1080f},Xs("MainAnchor/FretColliders"));
	}

	static Transform[] Clones(string path) {
		// Instantiate names every copy with a "(Clone)" suffix, which separates the spawned
		// children from the placed originals.
		return Host.Obj(path).transform.Cast<Transform>().Where(t => t.name.EndsWith("(Clone)")).ToArray();
	}

	static float[] Xs(string path) {
		// Rounding to three decimals keeps float noise from the parent setter's division out of
		// the exact array comparisons.
		return Clones(path).Select(t => (float)System.Math.Round(t.localPosition.x,3)).ToArray();
	}
}
