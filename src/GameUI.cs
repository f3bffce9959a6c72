/*
 * Drives the game HUD. Each frame it copies the time, score and move count from GameManger's
 * static values into labels, and re-lays out the piles when the screen orientation or width
 * changes. The static ShowYouWin and ShowNoValid calls reach the inter instance that Awake sets.
 * The no-valid-move label hides itself two seconds after it is shown.
 */
using UnityEngine;
using System.Collections;

public class GameUI : MonoBehaviour {
	public static GameUI inter;
	public UILabel youWinLabel;
	public UILabel noValidMove;
	public UIRoot uiRoot;
	public UIGrid aQueueTran;
	public Transform bQueueTran;
	public Queue oQueueTran;

	public UILabel scoreLabel;
	public UILabel timeLabel;
	public UILabel moveLabel;
	
	/// <summary>
	/// These are the reference layout sizes that the screen is scaled against.
	/// </summary>
	int width = 720;
	int height = 1280;
	int curScreenWidth;
	ScreenOrientation screenOri = ScreenOrientation.Portrait;
	string info;
	float noValidTime;
	int orientationNumber;

	void Awake()
	{
		inter = this;
		youWinLabel.gameObject.SetActive(false);
		noValidMove.gameObject.SetActive(false);
		ADManger.Hide();
	}

	void Start()
	{
		UpdateScreenOrientation();
	}

	/// <summary>
	/// Reruns Awake to hide both labels and the banner again for a new game.
	/// </summary>
	public static void Init()
	{
		inter.Awake();
	}

	void Update()
	{
		if(screenOri != Screen.orientation || curScreenWidth != Screen.width)
		{
			UpdateScreenOrientation();
		}
		
		timeLabel.text = "Time:" + GameManger.gameTime;
		scoreLabel.text = "Score:" + GameManger.gameScore;
		moveLabel.text = "Move:" + GameManger.moveNumber;
		
		if(noValidMove.gameObject.activeSelf)
		{
			if(Time.time - noValidTime > 2)
			{
				noValidMove.gameObject.SetActive(false);
			}
		}
	}

	void UpdateScreenOrientation()
	{
		info = string.Empty;
		if(Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
		{			
			// Scales the screen width to a 1280-high screen. For example, 1080×1920 gives 720, so
			// v = 1 and manualHeight = 2270; a narrower screen gives a smaller v and a larger
			// manualHeight.
			float r_width = Screen.width * height / Screen.height;
			float v = r_width / width;
			
			aQueueTran.arrangement = UIGrid.Arrangement.Horizontal;
			aQueueTran.transform.localPosition = new Vector3(100,-200,0);
			aQueueTran.Reposition();
			bQueueTran.transform.localPosition = new Vector3(100,-480,0);
			oQueueTran.isHorizontal = true;
			oQueueTran.transform.localPosition = new Vector3(-100,-200,0);
			oQueueTran.Restart();
			uiRoot.manualHeight = (int)(2270 / v) ;
			info +="  ManualHeight:"+uiRoot.manualHeight;
		}
		if(Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
		{
			// For example, 1920×1080 gives 1920 × 720 / 1080 = 1280, so v = 1 and manualHeight =
			// 1200.
			float r_height = Screen.width * width / Screen.height;
			float v = r_height / height;
			
			aQueueTran.arrangement = UIGrid.Arrangement.Vertical;
			aQueueTran.transform.localPosition = new Vector3(100,-200,0);
			aQueueTran.Reposition();
			bQueueTran.transform.localPosition = new Vector3(440,-200,0);
			oQueueTran.isHorizontal = false;
			oQueueTran.transform.localPosition = new Vector3(-100,-200,0);
			oQueueTran.Restart();
			
			uiRoot.manualHeight = (int)(1200 / v);
			info +="  ManualHeight:"+uiRoot.manualHeight;
			
		}

		// Stored so that Update only re-lays out the piles when these values change.
		screenOri = Screen.orientation;
		curScreenWidth = Screen.width;
	}

	public static void ShowYouWin()
	{
		inter.youWinLabel.gameObject.SetActive(true);
		ADManger.ShowInterstitial();
		ADManger.Show();
		NativeManger.ReportScore(GameManger.gameScore);
	}

	public static void ShowNoValid()
	{
		inter.noValidMove.gameObject.SetActive(true);
		inter.noValidTime = Time.time;
	}

}
