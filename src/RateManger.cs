/*
 * Persistent singleton that counts AddNumber calls. Once the count passes two and PlayerPrefs
 * holds no rated flag, it shows a native rate dialog with English or Chinese text. The dialog
 * result either stores the flag or resets the count.
 */
using UnityEngine;

public class RateManger : MonoBehaviour {
	string iosAppID = "YOUR_IOS_APP_ID";
	string androidAppUrl = "https://play.google.com/store/apps/details?id=com.example.game";
	
	private static int number=0;
	private static bool rated=false;
	private static RateManger _inter;
	public static RateManger inter{
		get{
			if(_inter==null){
				GameObject dInstance=new GameObject();
				dInstance.AddComponent<RateManger>();
				DontDestroyOnLoad(dInstance);
				_inter=dInstance.GetComponent<RateManger>();
			}
			return _inter;
		}
	}
	
	
	public void Init(){
		number=0;
		AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity=jc.GetStatic<AndroidJavaObject>("currentActivity");
		// Replaces the web store address with a market link built from the running app's package
		// name.
		androidAppUrl="market://details?id="+activity.Call<string>("getPackageName");
	}

	public static void AddNumber(){
		number++;
		inter.ShowRateUI();
	}
	void OnLevelWasLoaded(){
	}
	private void ShowRateUI(){
		string ratedStr=PlayerPrefs.GetString("Rated");
		// The flag persists under the PlayerPrefs key Rated, so a rating from an earlier session
		// stops all prompts.
		if(ratedStr=="True"){
			rated=true;
		}

		// The third AddNumber call since the last reset is the first that can open the dialog.
		if(!rated&&number>2){
			string ratePromtTitle="Like this game?";  
			string ratePromtmessage="Please rate to support future updates!Thank you!";  
			string rateBtn="Rate app";  
			string remindBtn="Later"; 
			string declinBtn="No, thanks"; 
			if(Application.systemLanguage==SystemLanguage.Chinese){
				ratePromtTitle="喜欢这个游戏吗？";
				ratePromtmessage="如果喜欢那就给我一个评价吧！您的评价是我更新的动力。谢谢！";
				rateBtn="是的我很乐意评价";
				remindBtn="现在没空"; 
				declinBtn="残忍拒绝！"; 
			}
			MobileNativeRateUs rater=new MobileNativeRateUs(ratePromtTitle,ratePromtmessage,rateBtn,remindBtn,declinBtn);
			rater.SetAppleId(iosAppID);
			rater.SetAndroidAppUrl(androidAppUrl);
			rater.addEventListener("complete", OnRatePopUpClose);
			rater.Start();

		}
	}
	void Update(){

	}
	void OnRatePopUpClose(CEvent e) {
		// The listener is removed so this handler is detached from the dialog that just closed.
		e.dispatcher.removeEventListener("complete", OnRatePopUpClose);  
		switch((MNDialogResult)e.data) {
		case MNDialogResult.RATED:
			PlayerPrefs.SetString("Rated","True");
			Debug.Log("Rate Option pickied");
			break;
		case MNDialogResult.REMIND:
			Debug.Log ("Remind Option pickied");
			number=0;
			break;
		case MNDialogResult.DECLINED:
			Debug.Log ("Declined Option pickied");
			number=0;
			break;
		}
	}
}
