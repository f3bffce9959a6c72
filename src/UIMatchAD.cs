/*
 * Offsets this object's y from its start by ADManger.ADHight times mul whenever that height
 * changes; for example, 50 with mul 2 adds 100.
 */
using UnityEngine;

public class UIMatchAD : MonoBehaviour {
	public int mul=1;
	private int adHight;
	private Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos=transform.localPosition;
	}
	void Update(){
		if(adHight!=ADManger.ADHight){
			adHight=ADManger.ADHight;
			transform.localPosition=new Vector3(startPos.x,startPos.y+adHight*mul,startPos.z);
		}
	}
}
