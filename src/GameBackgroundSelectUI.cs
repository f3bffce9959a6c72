using UnityEngine;

/// <summary>
/// Picks the table's background: the sprite that UIScaleToScene stretches takes the chosen name.
/// </summary>
public class GameBackgroundSelectUI : SelectUI<GameBackgroundSelectUI> {
	public UISprite background;
	public string[] spriteNames;

	protected override void Select(int index){
		background.spriteName = spriteNames[index];
	}
}
