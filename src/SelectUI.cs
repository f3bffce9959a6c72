using UnityEngine;

/// <summary>
/// A picker panel, shown and hidden as SettingUI is, with a button per choice. Tapping a choice
/// applies it and hides the panel.
/// </summary>
public abstract class SelectUI<T> : MonoBehaviour where T : SelectUI<T> {
	public static T inter;
	public TweenScale tweenScale;
	public UIEventListener[] choices;
	private bool show;

	/// <summary>
	/// The object must start active in the scene; it hides itself once the buttons are wired.
	/// </summary>
	void Start () {
		inter = (T)this;
		foreach(UIEventListener choice in choices){
			choice.onClick += choice_OnClick;
		}
		gameObject.SetActive(false);
	}

	void choice_OnClick(GameObject go){
		Select(System.Array.FindIndex(choices, c => c.gameObject == go));
		Hide();
	}

	protected abstract void Select(int index);

	public static void Show(){
		if(inter.show)
			Hide();
		else{
			inter.gameObject.SetActive(true);
			inter.tweenScale.transform.localScale = Vector3.zero;
			inter.show = true;
			inter.tweenScale.from = Vector3.zero;
			inter.tweenScale.to = Vector3.one;
			inter.tweenScale.ResetToPlay();
		}
	}

	public static void Hide(){
		if(inter.show)
		{
			inter.show = false;
			inter.tweenScale.from = Vector3.one;
			inter.tweenScale.to = Vector3.zero;
			inter.tweenScale.ResetToPlay();
		}
	}
}
