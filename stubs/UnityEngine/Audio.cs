// Plain stand-in for the Unity engine's audio: placeholder clips with a length, sources that play
// for that long in engine time, and the spectrum the host last reported to the listener.
namespace UnityEngine {

	public enum FFTWindow { BlackmanHarris }

	public class AudioClip : Object {
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			AudioClip clip=new AudioClip();
			clip.name=name;
			clip.length=(float)lengthSamples/frequency;
			return clip;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume=1f;
		public float pitch=1f;
		public float pan;
		bool playing;
		float startTime;

		/// <summary>
		/// From Play until Stop, or until the clip's length has passed.
		/// </summary>
		public bool isPlaying { get { return playing && clip!=null && Engine.time-startTime<clip.length; } }

		public void Play() {
			playing=true;
			startTime=Engine.time;
		}

		public void Stop() { playing=false; }
	}

	public static class AudioListener {
		/// <summary>
		/// Set by the host, one array a channel.
		/// </summary>
		public static float[][] spectrum=new float[2][];

		public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) {
			float[] data=new float[numSamples];
			float[] reported=spectrum[channel];
			for(int i=0;reported!=null && i<numSamples && i<reported.Length;i++){
				data[i]=reported[i];
			}
			return data;
		}
	}
}
