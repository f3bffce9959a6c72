using UnityEngine;

/// <summary>
/// Picks the card back that PokerObject draws face-down cards with.
/// </summary>
public class PokerBackgroundSelectUI : SelectUI<PokerBackgroundSelectUI> {
	public string[] spriteNames;

	protected override void Select(int index){
		GameManger.inter.pokerBackgroundName = spriteNames[index];
	}
}
