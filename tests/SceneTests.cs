/*
 * Drives a menu scene and a play scene through the Host harness by pressing named buttons, holding
 * keys and stepping frames, then checks the loaded level, textures, audio clips, object activity
 * and scale. Frames is asserted true where a level change is checked next, and false where the
 * level must stay at 1.
 */
using UnityEngine;
using Xunit;

public class SceneTests {

	[Fact]
	public void PlayOnTheMenuOpensThePlaySceneAndTheScreenStaysAwake() {
		Host.Open(0,1);
		Assert.Equal(SleepTimeout.NeverSleep,Screen.sleepTimeout);
		Host.Press("Play");
		Assert.True(Host.Frames(1));
		Assert.Equal(1,Application.loadedLevel);
	}

	[Fact]
	public void EscapeQuitsOnTheMenuAndReturnsToItFromThePlayScene() {
		Host.Open(0,1);
		// Setting Input.heldKey stands for holding Escape during the stepped frames.
		Input.heldKey=KeyCode.Escape;
		Host.Frames(1);
		Assert.True(Application.hasQuit);

		Host.Open(1,3);
		Input.heldKey=KeyCode.Escape;
		Assert.True(Host.Frames(1));
		Assert.Equal(0,Application.loadedLevel);
	}

	[Fact]
	public void PlaySceneStartsWithPatternOne() {
		Host.Open(1,2);
		Assert.Equal("p1/display",Host.Tex("MainAnchor/Display/DisplayFrame").mainTexture.name);
		Assert.Equal("p1/s1/f0",Host.Audio(Host.Button(1,"StringCollider")).clip.name);
		Assert.True(Host.Obj(Host.Pad1).activeInHierarchy);
		Assert.False(Host.Obj(Host.Pad2).activeInHierarchy);
	}

	[Fact]
	public void SecondPressOnBackWithinTheWaitReturnsToTheMenu() {
		Host.Open(1,3);
		Host.Press("Back");
		Host.Frames(3);
		// Three frames after the press, Back is expected mid-animation, shrunk below 0.8 on x.
		Assert.True(Host.Obj("Back").transform.localScale.x<0.8f);
		Host.Frames(8);
		Assert.Equal("back on",Host.Tex("Back").mainTexture.name);
		Assert.Equal(1f,Host.Obj("Back").transform.localScale.x);
		// The second press comes 3 + 8 + 45 = 56 frames after the first and must still count as
		// within the wait.
		Host.Frames(45);
		Host.Press("Back");
		Assert.True(Host.Frames(1));
		Assert.Equal(0,Application.loadedLevel);
	}

	[Fact]
	public void BackWithoutSecondPressReturnsToItsFirstTextureAndLoadsNothing() {
		Host.Open(1,3);
		Host.Press("Back");
		// Eighty frames with one press must load no level.
		Assert.False(Host.Frames(80));
		Assert.Equal("back",Host.Tex("Back").mainTexture.name);
		Assert.Equal(1f,Host.Obj("Back").transform.localScale.x);
		Assert.Equal(1,Application.loadedLevel);
	}
}
