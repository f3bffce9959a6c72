/*
 * Persistent singleton that starts the analytics SDK with the platform's app key and store channel
 * name, enables its logging and marks a Start level.
 */
using UnityEngine;

public class UMengManger : MonoBehaviour {

	private static UMengManger _inter;
	private string androidID="YOUR_UMENG_ANDROID_APPKEY";
	private string iosID="YOUR_UMENG_IOS_APPKEY";
	public static UMengManger inter{
		get{
			if(_inter==null){
				GameObject gInstance=new GameObject();
				gInstance.AddComponent<UMengManger>();
				DontDestroyOnLoad(gInstance);
				_inter=gInstance.GetComponent<UMengManger>();
			}
			return _inter;
		}
	}
	public void Init(){

		string id=iosID;
		string channl="App Store";
		// Any platform other than Android keeps the iOS key and the App Store channel.
		if(Application.platform==RuntimePlatform.Android){
			id=androidID;
			channl="Google Play";
		}
		Umeng.Analytics.StartWithAppKeyAndChannelId(id,channl);
		Umeng.Analytics.SetLogEnabled(true);
		Umeng.GA.StartLevel("Start");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
