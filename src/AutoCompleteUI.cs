using UnityEngine;

/// <summary>
/// The "Auto Complete" button: shown when every card is open, its click finishes the game.
/// </summary>
public class AutoCompleteUI : MonoBehaviour {
	public static AutoCompleteUI inter;

	/// <summary>
	/// The object must start active in the scene, so that inter is set before it hides itself.
	/// </summary>
	void Start () {
		inter = this;
		gameObject.SetActive(false);
	}

	void OnClick () {
		GameManger.DoAutoComplete();
		Init();
	}

	public static void Init(){
		inter.gameObject.SetActive(false);
	}

	/// <summary>
	/// Not while the game is over: auto complete is running or the game is won.
	/// </summary>
	public static void Show(){
		if(GameManger.gameOver) return;
		inter.gameObject.SetActive(true);
	}
}
