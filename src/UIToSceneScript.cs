using UnityEngine;

public class UIToSceneScript : MonoBehaviour {
	private int  width = 720;
	private int  height = 1280;
	void Update () {
		if(Screen.width < Screen.height)
		{
			// Integer math comes first. A 1080x1920 portrait screen gives 720, so the scale is
			// 1.0.
			float x = (Screen.width * height) / Screen.height;
			float x2 = (x * 1.0f)/width;
			float y = x2;
			transform.localScale = new Vector3(x2,y,1);
		}
		else {
			float y =( Screen.height * height) / Screen.width;
			float x =( y * 1.0f)  /(width );
			float x2 = x ;
			transform.localScale = new Vector3(x,x2,1);
		}
		
	}	
}
