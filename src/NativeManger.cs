/*
 * Lazily created, scene-persistent singleton that connects to Google Play services at startup and
 * wraps leaderboard display and score submission; the goods constants name the gold-pack product
 * ids.
 */
using UnityEngine;

public class NativeManger : MonoBehaviour {
	private static string iosLeaderBoardId="YOUR_IOS_LEADERBOARD_ID";
	private static string androidLeaderBoardId="YOUR_ANDROID_LEADERBOARD_ID";
	public const string goods_10000Gold="FeedItHD_10000Gold";
	public const string goods_20000Gold="FeedItHD_20000Gold";
    public const string goods_40000Gold="FeedItHD_40000Gold";
    public const string goods_80000Gold="FeedItHD_80000Gold";
	private static NativeManger _inter;
	/// <summary>
	/// First access builds a new GameObject with this component and marks it DontDestroyOnLoad, so
	/// later scene loads reuse the same instance.
	/// </summary>
	public static NativeManger inter{
		get{
			if(_inter==null){
				GameObject nInstance=new GameObject();
				nInstance.name="IOSNativeManger";
				nInstance.AddComponent<NativeManger>();
				DontDestroyOnLoad(nInstance);
				_inter=nInstance.GetComponent<NativeManger>();
			}
			return _inter;
		}
	}
	public void Init(){

		SA.Common.Models.SA_Singleton<GooglePlayConnection>.instance.connect();
	}
    
    public static void ShowLeaderBoard(){
		SA.Common.Models.SA_Singleton<GooglePlayManager>.instance.showLeaderBoardById(androidLeaderBoardId);
	}
	/// <summary>
	/// The score goes to the same leaderboard id that ShowLeaderBoard opens.
	/// </summary>
	public static void ReportScore(int hiScore){
		SA.Common.Models.SA_Singleton<GooglePlayManager>.instance.submitScoreById(androidLeaderBoardId,hiScore);
	}
	public static  void buyItem(string productId){



	}

}
