/*
 * Drives the play scene through Host. Each test opens level 1 for six frames, then presses
 * objects, sets touches or the mouse and runs frames. It then checks alphas, volumes, pitch, pan,
 * positions and which sources sound. Touches are screen pixels, and the tests treat the display
 * pad's centre as (960, 360) on the default 1280×720 screen. For example, y 400 is 40 up, which is
 * Line3 and String3.
 */
using UnityEngine;
using Xunit;

public class InstrumentTests {

	const string Light="MainAnchor/StringAnchor/String2/StringCollider3/Light";

	[Fact]
	public void StringButtonLightsWhilePressedAndFadesAfter() {
		Host.Open(1,6);
		Host.Press("MainAnchor/StringAnchor/String2/StringCollider3");
		Host.Frames(1);
		Assert.Equal(1f,Host.Tex(Light).alpha);
		GameObject.Find("MainAnchor/StringAnchor/String2/StringCollider3").SendMessage("OnDragOut");
		Host.Frames(1);
		// Alpha goes from 1 to 0.95 in one frame and reaches 0 after 20 frames in all, which is
		// 0.05 a frame.
		Assert.Equal(0.95f,Host.Tex(Light).alpha,4);
		Host.Frames(19);
		Assert.Equal(0f,Host.Tex(Light).alpha,4);
	}

	[Fact]
	public void StringPadPlaysTheFirstHeldButtonFromTheSecondUpward() {
		Host.Open(1,6);
		Host.Press(Host.Button(4,"StringCollider"));
		Host.Press(Host.Button(4,"StringCollider6"));
		Host.Press(Host.Button(4,"StringCollider4"));
		Host.Press(Host.Pad1);
		// y 320 is 40 below the centre, which is Line4. y 560 is 200 above it, which is Line1.
		Host.Touch(960,320, 960,560);
		Host.Frames(1);
		// String 4's open button and its sixth button are held too, yet the expected note is
		// StringCollider4. String 1 has nothing held, so it sounds open.
		Assert.Equal(new[]{"String1/StringCollider","String4/StringCollider4"},Host.Playing());
		Assert.Equal(0.8f,Host.Audio(Host.Button(4,"StringCollider4")).volume,4);
		Assert.Equal(1f,Host.Tex(Host.Pad1+"/Line4").alpha);
		Host.Touch();
		Host.Frames(12);
		Assert.Equal(0.5f,Host.Tex(Host.Pad1+"/Line4").alpha);
	}

	[Fact]
	public void StringPadTakesTheMouseWithoutFingersAndNothingOutsideItsBoxOrBetweenLines() {
		Host.Open(1,6);
		Host.Press(Host.Pad1);
		// These touches are off the pad at x 100, above the top line at y 700, and between lines
		// at the centre. A mouse at y 160 is 200 below the centre, which is String6.
		Host.Touch(100,320, 960,700, 960,360);
		Host.Frames(1);
		Assert.Empty(Host.Playing());

		Host.Touch();
		Input.mouseHeld=true;
		Input.mousePosition=new Vector3(960f,160f,0f);
		Host.Press(Host.Pad1);
		Host.Frames(1);
		Assert.Equal(new[]{"String6/StringCollider"},Host.Playing());
	}

	[Fact]
	public void RestrikingASoundingNoteFadesItThenRestartsAtTheStruckVolume() {
		Host.Open(1,6);
		string note=Host.Button(3,"StringCollider");
		Host.Press(Host.Pad1);
		Host.Touch(960,400);
		Host.Frames(1);
		Host.Touch();
		Host.Frames(12);
		Host.Press(Host.Pad1);
		Host.Touch(960,400);
		Host.Frames(1);
		Assert.Equal(0.8f*0.7f,Host.Audio(note).volume,4);
		Host.Frames(5);
		Assert.Equal(0.8f,Host.Audio(note).volume,4);
		Assert.False(Host.Obj(note).GetComponent<ColliderScript>().isPlaying);
		// The note still sounds after 19 frames because the placeholder clip lasts 50.
		Assert.True(Host.Audio(note).isPlaying);
	}

	[Fact]
	public void XYPadBendsHeldNotesAndFadesThemWhenTheFingerLifts() {
		Host.Open(1,6);
		for(int i=0;i<3;i++){
			// Three steps right from stage 0 reach Pattern4, which has isDispleyLines false and so
			// uses Displey2.
			Host.Press("Patterns/Right");
			Host.Frames(2);
		}
		Host.Frames(12);
		string note=Host.Button(2,"StringCollider3");
		Host.Press(note);
		Host.Press(Host.Button(5,"StringCollider"));
		Host.Press(Host.Pad2);
		// This point is 80 right of and 80 above the pad centre. The expected pitch is 1 − 80/450,
		// about 0.822, and the pan is 80/450.
		Host.Touch(1040,440);
		Host.Frames(2);
		Assert.Equal(new[]{"String2/StringCollider3","String5/StringCollider"},Host.Playing());
		AudioSource a=Host.Audio(note);
		Assert.Equal(1f-80f/450f,a.pitch,4);
		Assert.Equal(80f/450f,a.pan,4);
		Assert.Equal(Mathf.Pow(1f-80f/550f,2f)*0.8f,a.volume,4);

		float held=a.volume;
		Host.Touch();
		Host.Frames(3);
		Assert.Equal(held*0.92f,a.volume,4);
		Host.Frames(30);
		// Only 35 frames passed, which is under the 50 of the clip, so the stop comes from the
		// fade and not from the clip's end. The volume is expected back at the pattern's 0.8
		// afterwards.
		Assert.False(a.isPlaying);
		Assert.Equal(0.8f,a.volume,4);
	}

	[Fact]
	public void XYPadMarkerFollowsAFingerWithin125AndAFartherOneTakesAnother() {
		Host.Open(1,6);
		// One step left from stage 0 wraps to Pattern6, which uses Displey2.
		Host.Press("Patterns/Left");
		Host.Frames(14);
		Host.Press(Host.Pad2);
		Host.Touch(1040,440);
		Host.Frames(2);
		// The new point is 100 from the first, which is within 125, so Point1 is expected at 1140
		// − 960 = 180. The next touch, at 900, is 240 away, so Point2 is expected to take it at
		// −60.
		Host.Touch(1140,440);
		Host.Frames(1);
		Assert.Equal(180f,Host.Obj(Host.Pad2+"/Point1").transform.localPosition.x,3);
		Assert.Equal(-600f,Host.Obj(Host.Pad2+"/Point2").transform.localPosition.x);
		Host.Touch(900,440);
		Host.Frames(1);
		Assert.Equal(180f,Host.Obj(Host.Pad2+"/Point1").transform.localPosition.x,3);
		Assert.Equal(-60f,Host.Obj(Host.Pad2+"/Point2").transform.localPosition.x,3);
	}

	[Fact]
	public void GlobalVolumeCurvesTheSliderAndKeepsItsPlace() {
		Host.Open(1,6);
		GameObject.Find("GlobalVolume/Slider").GetComponent<UISlider>().value=0.5f;
		Host.Frames(1);
		Host.Press(Host.Pad1);
		Host.Touch(960,400);
		Host.Frames(1);
		float volume=GameObject.Find("GlobalVolume").GetComponent<GlobalVolumeScript>().Volume;
		// A slider at 0.5 is expected to give a volume near 0.152, not 0.5. The fixed x is
		// expected at 440·1280/1080 ≈ 521.48.
		Assert.Equal(0.152f,volume,3);
		Assert.Equal(0.8f*volume,Host.Audio(Host.Button(3,"StringCollider")).volume,4);
		Assert.Equal(440f*1280f/1080f,Host.Obj("GlobalVolume").transform.localPosition.x,3);
	}

	[Fact]
	public void MuteSilencesStruckNotesOverTheSliderUntilPressedAgain() {
		Host.Open(1,6);
		Host.Press("GlobalVolume/Mute");
		Host.Frames(1);
		Assert.Equal("mute off",Host.Tex("GlobalVolume/Mute").mainTexture.name);
		Host.Press(Host.Pad1);
		Host.Touch(960,400);
		Host.Frames(1);
		Assert.Equal(0f,Host.Audio(Host.Button(3,"StringCollider")).volume);

		Host.Press("GlobalVolume/Mute");
		Host.Frames(1);
		Assert.Equal("mute on",Host.Tex("GlobalVolume/Mute").mainTexture.name);
		Assert.Equal(1f,GameObject.Find("GlobalVolume").GetComponent<GlobalVolumeScript>().Volume);
	}
}
