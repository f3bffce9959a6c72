using UnityEngine;

/// <summary>
/// 设置界面
/// </summary>
public class SettingUI : MonoBehaviour {
	/// <summary>
	/// 单例
	/// </summary>
	public static SettingUI inter=null;
	/// <summary>
	/// 缩放动画
	/// </summary>
	public TweenScale tweenScale;
	/// <summary>
	/// 音乐设置
	/// </summary>
	public UIEventListener musiceButton;
	public UISprite musiceSprite;
	public UILabel musiceLabel;
	/// <summary>
	/// 声音设置
	/// </summary>
	public UIEventListener soundButton;
	public UISprite soundSprite;
	public UILabel soundLabel;

	/// <summary>
	/// 游戏背景选择
	/// </summary>
	public UIEventListener gameBackground;

	/// <summary>
	/// 扑克背景
	/// </summary>
	public UIEventListener pokerBackground;

	/// <summary>
	/// 扑克牌花纹选择
	/// </summary>
	public UIEventListener pokerPattern;

	/// <summary>
	/// 关闭按钮
	/// </summary>
	public UIEventListener closeButton;
	/// <summary>
	/// 显示状态
	/// </summary>
	private bool show;
	Color32 lightColor = new Color32(255, 251, 233, 255);
	Color offColor = new Color(0.8f, 0.8f, 0.8f, 1);
	/// <summary>
	/// Show and Hide rely on inter, which is set only here, so the object must start active in the
	/// scene. It hides itself once the buttons are wired.
	/// </summary>
	void Start () {
		inter = this;
		musiceButton.onClick += musiceButton_OnClick;
		soundButton.onClick += soundButton_OnClick;
		gameBackground.onClick += gameBackground_OnClick;
		pokerBackground.onClick += pokerBackground_OnClick;
		pokerPattern.onClick += pokerPattern_OnClick;
		closeButton.onClick += closeButton_OnClick;

		gameObject.SetActive(false);
	}
	void Update () {
		
	}
	/// <summary>
	/// 音乐控制按钮被按
	/// </summary>
	/// <param name="go">Go.</param>
	void musiceButton_OnClick(GameObject go)
	{
		AudionManger.musiceOff = !AudionManger.musiceOff;
		ShowUIItem();
	}
	
	/// <summary>
	/// 声音控制按钮被按
	/// </summary>
	/// <param name="go">Go.</param>
	void soundButton_OnClick(GameObject go)
	{
		AudionManger.soundOff = !AudionManger.soundOff;
		ShowUIItem();
	}
	/// <summary>
	/// 游戏背景按钮被按
	/// </summary>
	/// <param name="go">Go.</param>
	void gameBackground_OnClick(GameObject go)
	{
		// Each picker button opens its picker and then plays this panel's shrink tween.
		GameBackgroundSelectUI.Show();
		Hide();
	}
	/// <summary>
	/// 扑克背景按钮被按
	/// </summary>
	/// <param name="go">Go.</param>
	void pokerBackground_OnClick(GameObject go)
	{
		PokerBackgroundSelectUI.Show();
		Hide();
	}
	/// <summary>
	/// 扑克花纹按钮被按
	/// </summary>
	/// <param name="go">Go.</param>
	void pokerPattern_OnClick(GameObject go)
	{
		PokerSelectUI.Show();
		Hide();
	}
	/// <summary>
	/// 显示 用户设置项目
	/// </summary>
	void ShowUIItem(){
		// Reads the shared flags, and Show runs it too, so changes made elsewhere appear on open.
		if(AudionManger.musiceOff)
		{
			musiceSprite.color = offColor;			
			musiceLabel.text = "Music Off";
		}
		else
		{
			musiceSprite.color = lightColor;			
			musiceLabel.text = "Music On";
		}
		if(AudionManger.soundOff)
		{
			soundSprite.color = offColor;			
			soundLabel.text = "Sound Off";
		}
		else
		{
			soundSprite.color = lightColor;			
			soundLabel.text = "Sound On";
		}
	}
	/// <summary>
	/// 关闭按钮被点击
	/// </summary>
	/// <param name="go">Go.</param>
	void closeButton_OnClick(GameObject go)
	{
		Hide();
	}
	public static void Show(){
		// Acts as a toggle: calling Show while already shown hides the panel.
		if(inter.show)
			Hide();
		else{
			inter.gameObject.SetActive(true);
			// Zeroed at once so the panel does not draw at full size before the tween's first
			// step.
			inter.tweenScale.transform.localScale = Vector3.zero;
			inter.show = true;			
			
			inter.tweenScale.from=Vector3.zero;
			inter.tweenScale.to=Vector3.one;
			inter.tweenScale.ResetToPlay();
			inter.ShowUIItem();
		}
	}
	public static void Hide(){
		// Only flips state and tweens to zero. The object stays active, and Show reactivates it
		// later.
		if(inter.show)
		{
			inter.show = false;
			
			inter.tweenScale.from=Vector3.one;
			inter.tweenScale.to=Vector3.zero;
			inter.tweenScale.ResetToPlay();
		}
	}
}
