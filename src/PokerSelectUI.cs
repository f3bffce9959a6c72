using UnityEngine;

/// <summary>
/// Picks the atlas that PokerObject draws face-up cards with.
/// </summary>
public class PokerSelectUI : SelectUI<PokerSelectUI> {
	public UIAtlas[] atlases;

	protected override void Select(int index){
		GameManger.inter.pokerAtlas = atlases[index];
	}
}
