/*
 * Draws a vertical level meter from this object's children, stacked evenly into height V_h with
 * V_dif gaps. V_value from 0 to 1 lights the segments from the bottom.
 */
using UnityEngine;

public class EkvBar : MonoBehaviour {
	
	public int V_dep;
	public float V_w=50;
	public float V_h=200;
	public float V_dif=5;
	
	float V_yscale;
	
	/// <summary>
	/// Fixed at 20 entries, so at most 20 children can be used.
	/// </summary>
	GameObject[] V_child=new GameObject[20];
	
	int V_num=1;
	float V_n_val;
	
	public float V_value;
	void Start () {
		V_num=transform.childCount;
		// With V_h 200, V_dif 5 and five children, each segment is (200-20)/5 = 36 high.
		V_yscale=(V_h-V_dif*(V_num-1))/V_num;
		V_n_val=1f/V_num;
		
		
		for(int i=0;i<V_num;i++){
			V_child[i]=transform.GetChild(i).gameObject;
			V_child[i].transform.localPosition=new Vector3(0f, + V_yscale*(0.5f+i) +V_dif*i,0f);
			V_child[i].transform.localScale=new Vector3(V_w/100f,V_yscale/100f,1f);
			V_child[i].GetComponent<UITexture>().depth=V_dep;
				}
	}
	void Update () {
		for(int i=0;i<V_num;i++){
			if(V_value<=i*V_n_val){
				V_child[i].GetComponent<UITexture>().alpha=0f;
			}
			else if(V_value>=(i+1)*V_n_val){
				V_child[i].GetComponent<UITexture>().alpha=1f;}
			else{
				// The partly filled segment gets a fractional alpha. For example, V_value 0.5 with
				// five segments gives segment 2 alpha 0.5.
				V_child[i].GetComponent<UITexture>().alpha=(V_value-i*V_n_val)/V_n_val;}}
	}
}
