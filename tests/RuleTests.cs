/*
 * Checks the move rules in GameManger.CanSwitch and AQueueCanSwitch, the score after a series of
 * moves, and where the stock places the cards it has turned up, all on layouts built by Deal. Move
 * takes the cards of a pile from an index to its top.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the play rests on: the moves, the score and the stock's layout.</summary>
public class RuleTests : Table
{
	static List<PokerObject> Move(string pile, int from)
	{
		return Pile(pile).GetChildPokers(from);
	}

	[Fact]
	public void TableauTakesOneRankLowerOfTheOtherColourAndEmptyTakesAKing()
	{
		// Heart:5 goes on the black Spade:6, but not the reverse. Spade:6 on Plum:7 is the same
		// colour, and Heart:5 on Plum:7 is two ranks off. Only the whole run from the rank 12
		// Spade:12 may take the empty B5, and nothing may go onto the stock.
		Deal("Stock", "B0 Heart:5", "B1 Box:5", "B2 Spade:6", "B3 Plum:7", "B4 Spade:12 Heart:11 Spade:10");
		Assert.True(GameManger.CanSwitch(Move("B0", 0), Pile("B2")));
		Assert.False(GameManger.CanSwitch(Move("B2", 0), Pile("B0")));
		Assert.False(GameManger.CanSwitch(Move("B2", 0), Pile("B3")));
		Assert.False(GameManger.CanSwitch(Move("B0", 0), Pile("B3")));
		Assert.False(GameManger.CanSwitch(Move("B0", 0), Pile("B5")));
		Assert.True(GameManger.CanSwitch(Move("B4", 0), Pile("B5")));
		Assert.False(GameManger.CanSwitch(Move("B4", 1), Pile("B5")));
		Assert.False(GameManger.CanSwitch(Move("B0", 0), Pile("Stock")));
	}

	[Fact]
	public void FoundationTakesAnAceThenTheSameSuitOneHigherOneCardAtATime()
	{
		// Heart:1 fits A0 over Heart:0, but Box:1 (other suit) and Heart:2 (two higher) do not.
		// The empty A1 takes Box:0 but not Heart:1. A null card is refused, and CanSwitch refuses
		// a two-card run on a foundation.
		Deal("Stock", "A0 Heart:0", "B0 Heart:1", "B1 Box:1", "B2 Heart:2", "B3 Box:0", "B4 Box:2 Spade:0");
		Assert.True(GameManger.AQueueCanSwitch(Pile("B0").lastPoker, Pile("A0")));
		Assert.False(GameManger.AQueueCanSwitch(Pile("B1").lastPoker, Pile("A0")));
		Assert.False(GameManger.AQueueCanSwitch(Pile("B2").lastPoker, Pile("A0")));
		Assert.True(GameManger.AQueueCanSwitch(Pile("B3").lastPoker, Pile("A1")));
		Assert.False(GameManger.AQueueCanSwitch(Pile("B0").lastPoker, Pile("A1")));
		Assert.False(GameManger.AQueueCanSwitch(null, Pile("A0")));
		Assert.False(GameManger.CanSwitch(Move("B4", 0), Pile("A0")));
	}

	[Fact]
	public void ScoreRules()
	{
		Deal("Stock", "A0 Heart:0", "B0 -Box:3 Heart:1", "B1 Spade:9 Heart:8", "B2 Box:10", "B3 Plum:6", "B4 Heart:12", "Stock -Box:5");
		// From 10, moving Heart:1 to the foundation makes 20, and a tap that moves nothing keeps
		// 20. The run Spade:9 Heart:8 onto Box:10 makes 24, and a stock card tapped onto Plum:6
		// leaves 22. A negative score reads back as 0.
		GameManger.gameScore = 10;
		Run("tap Heart:1");
		Assert.Equal(20, GameManger.gameScore);
		Run("tap Heart:8");
		Assert.Equal(20, GameManger.gameScore);
		Run("drag Spade:9 B2");
		Assert.Equal(24, GameManger.gameScore);
		Run("tap Stock", "tap Box:5");
		Assert.Equal("Plum:6 Box:5", Cards("B3"));
		Assert.Equal(22, GameManger.gameScore);
		GameManger.gameScore = -5;
		Assert.Equal(0, GameManger.gameScore);
	}

	[Fact]
	public void StockShowsTheLastThreeDealtCards()
	{
		// After four deals, the open cards sit at x -180, -260, -320 and -320, the fourth hidden,
		// with the first drawn above the second, and one face-down card stays visible. In
		// landscape they sit at 0, -80, -160 and -160, at y -300.
		Run("tap NewGame", "tap Stock", "tap Stock", "tap Stock", "tap Stock");
		List<PokerObject> open = Pile("Stock").getAllOpenPokers;
		Assert.Equal(new[] { -180f, -260f, -320f, -320f }, open.Select(p => p.targetPosition.x));
		Assert.Equal(new[] { true, true, true, false }, open.Select(p => p.gameObject.activeSelf));
		Assert.True(open[0].sprite.depth > open[1].sprite.depth);
		Assert.Equal(1, Pile("Stock").getAllPokers.Count(p => !p.isOpen && p.gameObject.activeSelf));
		Run("rotate");
		Assert.Equal(new[] { 0f, -80f, -160f, -160f }, open.Select(p => p.targetPosition.x));
		Assert.Equal(-300f, open[0].targetPosition.y);
	}
}
