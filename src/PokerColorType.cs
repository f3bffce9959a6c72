using UnityEngine;

/// <summary>
/// The suits in the order GameManger.Init deals them. The names start the sprite names, "Heart_0"
/// to "Plum_12".
/// </summary>
public enum PokerColorType
{
	Heart,
	Box,
	Spade,
	Plum
}
