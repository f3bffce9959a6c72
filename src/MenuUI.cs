/*
 * Runs a menu bar that slides up or down on a vertical touch swipe and routes its button clicks to
 * the game, settings, leaderboard and audio managers. Start stores the instance in the static
 * inter field that Show and Hide rely on, so those must not be called before Start has run. Each
 * frame also hides the prompt and retreat buttons while the game is over.
 */
using UnityEngine;

public class MenuUI : MonoBehaviour {
	public static MenuUI inter;
	
	public TweenPosition tweenPosition;
	
	public UIEventListener settingButton;
	public UIEventListener newGameButton;
	public UIEventListener gameCenterButton;
	public UIEventListener promptButton;
	public UIEventListener retreatButton;
	
	private Vector2 startPos;
	private bool note;
	private bool show=true;
		
	private void Start () {		
		inter=this;
		
		settingButton.onClick+=settingButton_OnClick;
		newGameButton.onClick+=newGameButton_OnClick;
		gameCenterButton.onClick+=gameCenterButton_OnClick;
		promptButton.onClick+=promptButton_OnClick;
		retreatButton.onClick+=retreatButton_OnClick;
	}
	
	private void Update () {
		if(Input.touchCount>0){
			// A swipe is tracked only when the touch begins over the object named "UI Root".
			if(Input.GetTouch(0).phase==TouchPhase.Began && UICamera.hoveredObject.name=="UI Root"){
				startPos=Input.GetTouch(0).position;
				note=true;
			}	
			if(note){
				if(Input.GetTouch(0).phase==TouchPhase.Ended){
					// Moves of 4 pixels or less do nothing: from y 100, ending at 103 leaves the
					// menu, ending at 110 shows it.
					if(Mathf.Abs(Input.GetTouch(0).position.y - startPos.y)>4){
						if(Input.GetTouch(0).position.y > startPos.y){
							Show();
						}else{
							Hide();
						}
					}
					
					
					note=false;
				}		
			}
		}
		
		if(GameManger.gameOver){
			promptButton.gameObject.SetActive(false);
			retreatButton.gameObject.SetActive(false);
		}else{
			promptButton.gameObject.SetActive(true);
			retreatButton.gameObject.SetActive(true);
		}
	}
	
	private void settingButton_OnClick(GameObject go){
		SettingUI.Show();
	}
	
	private void newGameButton_OnClick(GameObject go){
		GameManger.NewGame();
		RateManger.AddNumber();
		AudionManger.inter.Play("sdk_card_04");
	}
	
	private void gameCenterButton_OnClick(GameObject go){
		NativeManger.ShowLeaderBoard();
	}
	
	private void promptButton_OnClick(GameObject go){
		GameManger.inter.GetPrompt();
	}
	
	private void retreatButton_OnClick(GameObject go){
		if(GameManger.RetreatHistory()){
			GameManger.moveNumber++;
			
		}
	}
	
	public static void Show(){
		// Starting from the current position lets a reversed swipe continue mid-tween without
		// jumping.
		inter.tweenPosition.from=inter.tweenPosition.transform.localPosition;
		inter.tweenPosition.to=Vector3.zero;
		
		inter.tweenPosition.ResetToPlay();
	}
	
	public static void Hide(){
		inter.tweenPosition.from=inter.tweenPosition.transform.localPosition;
		inter.tweenPosition.to=new Vector3(0,-350,0);
		
		inter.tweenPosition.ResetToPlay();
		
		SettingUI.Hide();
	}
}
