/*
 * Each frame, adds and clears V_mod from every SwitcherModScript below this object, then wraps
 * V_stage into 0 to 5. When the stage changes, it sets isUpdate on that pattern's PatternScript.
 */
using UnityEngine;

public class PatternChanger : MonoBehaviour {
	//Obj_modを見て次のステージを決める

	public const int V_pattern_max=6;
	public int V_stage=0;
	/// <summary>
	/// Starts at -1, so the first Update always triggers the current stage.
	/// </summary>
	int V_stage_old=-1;
	
	public GameObject [] V_pattern=new GameObject[V_pattern_max];

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		foreach (SwitcherModScript V_switcher in gameObject.GetComponentsInChildren<SwitcherModScript>()){
			//ここで全てのV_Modを検知しステージを更新する
			V_stage+=V_switcher.V_mod;
			V_switcher.V_mod=0;
		}
		// Any value of 6 or more becomes 0, and any negative value becomes 5.
		if(V_stage>=V_pattern_max){
			V_stage=0;

		}
		if(V_stage<0){
			V_stage=V_pattern_max-1;

		}
		if(V_stage_old!=V_stage){
			V_stage_old=V_stage;
			V_pattern[V_stage].GetComponent<PatternScript>().isUpdate=true;
		}
	}
	
}
