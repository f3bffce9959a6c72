/*
 * Every frame, scales the transform uniformly to fit a 720x1280 reference to the screen's aspect
 * ratio.
 */
using UnityEngine;

public class UIToSceneScript : MonoBehaviour {
	private int  width = 720;
	private int  height = 1280;
	void Update () {
		if(Screen.width < Screen.height)
		{
			// Integer division truncates before the float conversion; 1080x1920 gives
			// 1080*1280/1920 = 720, so scale = 1.
			float x = (Screen.width * height) / Screen.height;
			float scale = x/width;
			transform.localScale = new Vector3(scale,scale,1);
		}
		else {
			float y =( Screen.height * height) / Screen.width;
			float scale = y/width;
			transform.localScale = new Vector3(scale,scale,1);
		}
		
	}	
}
