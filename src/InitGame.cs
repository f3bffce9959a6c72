/*
 * Boot-scene script. On Android it sets up the cross-promotion Java plugin on the UI thread. It
 * then initialises the ad, analytics, rating and native-service singletons and loads the Game
 * scene.
 */
using UnityEngine;



public class InitGame : MonoBehaviour
{

	// Use this for initialization
	void Awake () {
		if(Application.platform==RuntimePlatform.Android){
			AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity=jc.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass logEx=new AndroidJavaClass("com.jcyggame.crosspromotion.LogEx");

			// The plugin calls are posted through runOnUiThread, so they may run after the manager
			// Init calls below.
			activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
				logEx.CallStatic("setDebug",false);
				AndroidJavaClass cp=new AndroidJavaClass("com.jcyggame.crosspromotion.ZYCrossPromotion");
				cp.CallStatic("setCurrentContext",activity);
				cp.CallStatic("setDefaultBannerAdId",ADManger.getAdmobBannerId);
				cp.CallStatic("init");
				cp.CallStatic("requestExitCP");//请求退出广告资源
				cp.CallStatic("requestNewPopWindow"); //生成小插屏
			}));


		}
		// Each inter getter builds its persistent manager object on first access.
		ADManger.inter.Init();
		UMengManger.inter.Init();
		RateManger.inter.Init();
		NativeManger.inter.Init();
		Application.LoadLevel("Game");
		AndroidNative.enableImmersiveMode();
	}
	

	
}
