/*
 * Every frame, widens a sprite to the screen width in UI root units.
 */
using UnityEngine;

public class UIScaleToScene : MonoBehaviour {
	/// <summary>
	/// ui精灵
	/// </summary>
	public UISprite uiSprite;
	/// <summary>
	/// ui的根节点
	/// </summary>
	public UIRoot uiRoot;
	void Start () {
		
	}
	void Update () {
		// For example, a 1080x1920 screen with activeHeight 1280 gives 1080/1920*1280+4 = 724.
		uiSprite.width = (int)(Screen.width*1.0f/ Screen.height *uiRoot.activeHeight)+4;		 
	
	}
}
