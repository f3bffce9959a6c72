/*
 * Two game modes; RandomType is 0, so it is the default.
 */
using UnityEngine;

public enum GameType
{
	RandomType = 0,

	LiveType = 1
}
