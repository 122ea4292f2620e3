/*
 * Feeds the audio listener's spectrum into the child EkvBar meters each frame. Bins are weighted
 * by the cube of their index, normalised overall, then split into equal groups, one per child.
 * Bars rise at once but fall at most V_div per frame.
 */
using UnityEngine;

public class Ekvalayz : MonoBehaviour {
	
	//audio output us ekvalayzer ni tsunagu
	GameObject Obj_bars;
	
	/// <summary>
	/// Unity's GetSpectrumData requires a power of two from 64 to 8192.
	/// </summary>
	public int numSamples=64;
    float[] numberleft = new float[64];
	float[] numberright = new float[64];
	
	int Num_bars=1;
	
	float V_div=0.05f;
	
	void Start () {
		Obj_bars=this.gameObject;
		Num_bars=Obj_bars.transform.childCount;
	}

	void Update () {
		float V_norm=0f;

		numberleft = AudioListener.GetSpectrumData(numSamples, 0, FFTWindow.BlackmanHarris);
	    numberright = AudioListener.GetSpectrumData(numSamples, 1, FFTWindow.BlackmanHarris);
		for(int i=0;i<numSamples;i++){
			// The cubic weight boosts higher bins so they are not drowned out by low frequencies.
			V_norm+=(numberleft[i]+numberright[i])*Mathf.Pow(i,3);
		}

		//処理
		//スイング
		if(V_norm>numSamples){
			// A weighted total above numSamples becomes the scale factor numSamples/total;
			// otherwise the factor is 1.
			V_norm=numSamples/V_norm;}
		else
		{
			V_norm=1;
		}
		for(int i=0;i<Num_bars;i++){
			float V_value=0f;
			// Integer division: 64 samples over 8 bars gives 8 bins each; remainder bins are left
			// out.
			int V_bins=numSamples/Num_bars;
			for(int j=0;j<V_bins;j++){
				V_value+=(numberleft[i*V_bins+j]+numberright[i*V_bins+j])*Mathf.Pow(i*V_bins+j,3f);
			}
			V_value=V_value*(V_norm/Num_bars);
			if(V_value>1){V_value=1f;}
			if(V_value>Obj_bars.transform.GetChild(i).GetComponent<EkvBar>().V_value){
				Obj_bars.transform.GetChild(i).GetComponent<EkvBar>().V_value=V_value;}
			else{
				// Caps the fall at 0.05 per frame, so a drop from 1 to 0 takes about 20 frames.
				if(Obj_bars.transform.GetChild(i).GetComponent<EkvBar>().V_value-V_value>V_div){
					Obj_bars.transform.GetChild(i).GetComponent<EkvBar>().V_value-=V_div;}
				else{
					Obj_bars.transform.GetChild(i).GetComponent<EkvBar>().V_value=V_value;
				}
			}
			
		}
		
	
		
	
	}
}
