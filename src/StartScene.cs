/*
 * On Android, Escape asks the cross-promotion plugin on the UI thread to handle back, and shows
 * its exit promotion when the plugin does not.
 */
using UnityEngine;

public class StartScene : MonoBehaviour {



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(Application.platform==RuntimePlatform.Android){
			
				AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity=jc.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject cp=new AndroidJavaClass("com.jcyggame.crosspromotion.ZYCrossPromotion");
				activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
					// A true return means the plugin handled back itself, so the exit promotion is
					// skipped.
					if(cp.CallStatic<bool>("onBackPressed")){
						cp.Dispose();
						return;
					}
					cp.CallStatic("showExitCP");
					cp.Dispose();
				}));
				activity.Dispose();
				jc.Dispose();
				
	
			}
		}
	}
}
