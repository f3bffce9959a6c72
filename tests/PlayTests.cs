/*
 * Plays the game end to end through Host commands such as "tap NAME", "drag CARD PILE", "wait N",
 * "swipe", "rotate", "answer" and "back". It then checks the piles, the static GameManger and
 * ADManger fields and the printed text. Each test gets a fresh host from Table's constructor. Deal
 * builds a chosen layout after a new game. Run returns only what its own commands printed plus one
 * screen dump, so a later Run never sees earlier output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Plays each part of the game through the host and the scenes it builds.</summary>
public class PlayTests : Table
{
	[Fact]
	public void StartSetsUpTheManagersAndLoadsGame()
	{
		// Printed holds what Host.Start wrote in the constructor, which Run alone would leave out;
		// Run with no commands only adds the screen dump.
		string shown = Printed + Run();
		Assert.Equal("Game", Engine.loadedLevel);
		Assert.Contains("ZYCrossPromotion.init()", shown);
		Assert.Contains("Ads: init", shown);
		Assert.Contains("Umeng: start YOUR_UMENG_ANDROID_APPKEY Google Play", shown);
		Assert.Contains("Google Play: connect", shown);
		Assert.Contains("Android: immersive mode", shown);
		Assert.Contains("Visible: Menu\n", shown);
	}

	[Fact]
	public void NewGameDeals()
	{
		string shown = Run("tap NewGame");
		// Pile Bi should hold i + 1 cards with only the top one face up; 28 cards on the tableau
		// leave 24 in the stock.
		for (int i = 0; i < 7; i++)
		{
			Assert.Equal(i + 1, Pile("B" + i).pokerCount);
			Assert.Single(Pile("B" + i).getAllOpenPokers);
			Assert.True(Pile("B" + i).lastPoker.isOpen);
		}
		Assert.Equal(24, Pile("Stock").pokerCount);
		Assert.Contains("Stock: 24 face-down, shown:\n", shown);
		Assert.Contains("Score:0  Time:1  Move:0", shown);
	}

	[Fact]
	public void TapMovesACardToTheFoundationFirstThenTheTableau()
	{
		// Heart:1 fits foundation A0 over Heart:0. Box:5 has no foundation and goes onto the black
		// Plum:6. Box:9 has nowhere to go and stays, so moveNumber counts only the first two taps.
		Deal("Stock", "A0 Heart:0", "B0 Heart:1", "B1 Spade:2", "B2 Box:5", "B3 Plum:6", "B4 Box:9");
		Run("tap Heart:1", "tap Box:5", "tap Box:9");
		Assert.Equal("Heart:0 Heart:1", Cards("A0"));
		Assert.Equal("Plum:6 Box:5", Cards("B3"));
		Assert.Equal("Box:9", Cards("B4"));
		Assert.Equal(2, GameManger.moveNumber);
	}

	[Fact]
	public void DragMovesALegalRunAndSendsAnIllegalOneBack()
	{
		// Spade:9 takes Heart:8 with it onto the red Heart:10, and the face-down Box:3 left on B0
		// is turned up. Heart:8 on the red Box:12 is illegal, so the card must end back at its own
		// slot, third in B1.
		Deal("Stock", "B0 -Box:3 Spade:9 Heart:8", "B1 Heart:10", "B2 Box:12");
		Run("drag Spade:9 B1");
		Assert.Equal("Heart:10 Spade:9 Heart:8", Cards("B1"));
		Assert.Equal("Box:3", Cards("B0"));
		Run("drag Heart:8 B2");
		Assert.Equal("Heart:10 Spade:9 Heart:8", Cards("B1"));
		PokerObject heart = Pile("B1").lastPoker;
		Assert.Equal(heart.targetPosition, heart.transform.localPosition);
		Assert.Equal(new Vector3(0, -200, 0), heart.targetPosition);
	}

	[Fact]
	public void StockDealsOneCardAndTurnsBackForTwentyPoints()
	{
		Run("tap NewGame");
		string shown = Run("tap Stock");
		Assert.Contains("Stock: 23 face-down, shown: " + Pile("Stock").lastPoker.name + "\n", shown);
		Assert.Equal(1, GameManger.moveNumber);
		// The first tap turns one card up and leaves 23 face down. The test then opens every stock
		// card by hand and sets the score to 30, so the turn-back's cost shows as 30 minus 20 =
		// 10.
		foreach (PokerObject p in Pile("Stock").getAllPokers) p.isOpen = true;
		GameManger.gameScore = 30;
		shown = Run("tap Stock");
		Assert.Contains("Stock: 24 face-down, shown:\n", shown);
		Assert.Equal(10, GameManger.gameScore);
	}

	[Fact]
	public void HintShowsGhostCardsTheStockFlashOrNoValidMove()
	{
		// With the rest of the deck face down in B1 and the stock empty, Heart:5 and Plum:11 have
		// no move. The hint reports none, and after wait 1 the message is gone.
		Deal("B1", "B0 Heart:5", "B1 Plum:11");
		string shown = Run("tap Prompt");
		Assert.Contains("No valid move", shown);
		Assert.DoesNotContain("Hint:", shown);
		Assert.DoesNotContain("No valid move", Run("wait 1"));
		// With cards in the stock but no tableau target, the hint flashes the stock. With Spade:6
		// on B1, it names the card, written with an underscore, and the target pile.
		Deal("Stock", "B0 Heart:5");
		Assert.Contains("Hint: Stock flashing\n", Run("tap Prompt"));
		Deal("Stock", "B0 Heart:5", "B1 Spade:6");
		Assert.Contains("Hint: Heart_5 -> B1\n", Run("tap Prompt"));
		Deal("Stock", "B0 Heart:5");
		Game.promptTween = null;
		Assert.Contains("Hint: Stock flashing\n", Run("tap Prompt"));
		Assert.DoesNotContain("Hint:", Run("tap Heart:5"));
	}

	[Fact]
	public void RetreatUndoesTheLastMove()
	{
		// Tapping Heart:5 moves it onto Spade:6 and turns Box:3 up. Retreat puts both back, with
		// Box:3 face down again, and still counts as a second move.
		Deal("Stock", "B0 -Box:3 Heart:5", "B1 Spade:6");
		Run("tap Heart:5", "tap Retreat");
		Assert.Equal("-Box:3 Heart:5", Cards("B0"));
		Assert.Equal("Spade:6", Cards("B1"));
		Assert.Equal(2, GameManger.moveNumber);
	}

	[Fact]
	public void AutoCompletePlaysToTheWin()
	{
		// B0 holds the hearts from rank 12 down to 1, and B1 to B3 hold whole suits from 12 to 0,
		// all face up. Tapping Heart:0 onto an empty foundation offers Auto Complete; after wait
		// 20, every foundation should hold 13 cards.
		Deal("Stock", "B0 " + Suit("Heart", 12, 1), "B1 " + Suit("Box", 12, 0), "B2 " + Suit("Spade", 12, 0), "B3 " + Suit("Plum", 12, 0), "B4 Heart:0");
		Assert.Contains("Auto Complete", Run("tap Heart:0"));
		string shown = Run("tap Auto Complete", "wait 20");
		Assert.All(Game.aQueue, a => Assert.Equal(13, a.pokerCount));
		Assert.Contains("Visible: Menu, You Win\n", shown);
		Assert.Contains("Ads: show interstitial", shown);
		Assert.Contains("Banner: on screen, ADHight 100", shown);
		Assert.Contains("Google Play: submit score " + GameManger.gameScore, shown);
	}

	[Fact]
	public void LabelsCountTimeScoreAndMoves()
	{
		Deal("Stock", "B0 -Box:3 Heart:5", "B1 Spade:6");
		string shown = Run("tap Heart:5", "wait 3");
		Assert.Contains("Score:2  Time:6  Move:1", shown);
	}

	[Fact]
	public void SwipeMovesTheMenuAndSettingOpensAndCloses()
	{
		Assert.Contains("Visible: Menu, Setting (Music On, Sound On)\n", Run("tap Setting"));
		Assert.Contains("Visible: \n", Run("swipe down"));
		Assert.Contains("Visible: Menu\n", Run("swipe up"));
		Assert.Contains("Visible: Menu\n", Run("tap Setting", "tap Close"));
	}

	[Fact]
	public void MusicAndSoundSwitch()
	{
		Deal("Stock", "B0 Heart:5");
		string shown = Run("tap Setting", "tap Music", "tap Sound", "tap Heart:5");
		Assert.Contains("Setting (Music Off, Sound Off)", shown);
		Assert.True(Host.Find("AudionManger").GetComponent<AudioSource>().mute);
		Assert.DoesNotContain("Audio: play", shown);
		shown = Run("tap Music", "tap Sound", "tap Heart:5");
		Assert.Contains("Setting (Music On, Sound On)", shown);
		Assert.Contains("Audio: play UI Click Deep (mono)", shown);
		Assert.False(Host.Find("AudionManger").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void PickersSetTableCardBackAndCardFaces()
	{
		Run("tap NewGame");
		Assert.Contains("Visible: Menu, Backgrounds\n", Run("tap Setting", "tap GameBackground"));
		// Each picker closes the setting panel, so Setting is tapped again before the next one.
		// The choice shows on the card back at the bottom of B6 and on the face atlas of its top
		// card.
		string shown = Run("tap Background:Red", "tap Setting", "tap PokerBackground", "tap Back:Red", "tap Setting", "tap PokerPattern", "tap Face:Large");
		Assert.Contains("Visible: Menu\nTable: Table Red | Card back: Back Red | Cards: Large Cards", shown);
		Assert.Equal("Back Red", Pile("B6").GetPoker(0).sprite.spriteName);
		Assert.Equal("Large Cards", Pile("B6").lastPoker.sprite.atlas.name);
	}

	[Fact]
	public void RateDialogComesOnTheThirdNewGameUntilRated()
	{
		string[] three = { "tap NewGame", "tap NewGame", "tap NewGame" };
		// The third new game brings the dialog. REMIND lets it come once in the next three,
		// DECLINED does not stop it, and RATED stores "True" under Rated and ends it.
		Assert.DoesNotContain("Rate dialog", Run("tap NewGame", "tap NewGame"));
		Assert.Contains("Rate dialog: Like this game?", Run("tap NewGame"));
		Run("answer REMIND");
		Assert.Single(Run(three).Split("Rate dialog: Like").Skip(1));
		Run("answer DECLINED");
		Assert.Contains("Rate dialog: Like", Run(three));
		Run("answer RATED");
		Assert.Equal("True", PlayerPrefs.GetString("Rated"));
		Assert.DoesNotContain("Rate dialog", Run(three));
	}

	[Fact]
	public void BannerLiftsTheMenuBarAndNoAdsOffline()
	{
		// One frame after Show, a banner height of 100 should lift the MenuBar to y 100.
		ADManger.Show();
		Host.Frames(1);
		Assert.Equal(100, ADManger.ADHight);
		Assert.Equal(100, Host.Find("MenuBar").transform.localPosition.y);
		// offline marks where the output of the restart with true begins, so only that start and
		// what follows it are checked for ads.
		int offline = Printed.Length;
		Host.Start(true, 1);
		ADManger.Show();
		ADManger.ShowInterstitial();
		string shown = Printed.Substring(offline) + Run();
		Assert.DoesNotContain("Ads: init", shown);
		Assert.DoesNotContain("Ads: create banner", shown);
		Assert.DoesNotContain("Ads: show interstitial", shown);
		Assert.Contains("Banner: none", shown);
	}

	[Fact]
	public void AnalyticsPauseResumeAndQuit()
	{
		Assert.Contains("Umeng: pause\nUmeng: resume YOUR_UMENG_ANDROID_APPKEY Google Play\n", Run("pause"));
		Assert.Contains("Umeng: kill process", Run("quit"));
	}

	[Fact]
	public void BackKeyAsksTheCrossPromotion()
	{
		string shown = Run("back");
		Assert.Contains("ZYCrossPromotion.onBackPressed()\nAndroid: com.jcyggame.crosspromotion.ZYCrossPromotion.showExitCP()", shown);
	}

	[Fact]
	public void RotateLaysOutPortraitAndLandscape()
	{
		// NewGame and one rotate turn the portrait start to landscape, and a second rotate brings
		// it back. Each layout is checked by the root height, the foundation grid, pile A1's place
		// and the stock's direction.
		Run("tap NewGame", "rotate");
		UIRoot root = UIRoot.list[0];
		Assert.Equal(1200, root.manualHeight);
		Assert.Equal(UIGrid.Arrangement.Vertical, GameUI.inter.aQueueTran.arrangement);
		Assert.Equal(new Vector3(0, -270, 0), Pile("A1").transform.localPosition);
		Assert.False(Pile("Stock").isHorizontal);
		Run("rotate");
		Assert.Equal(2270, root.manualHeight);
		Assert.Equal(new Vector3(180, 0, 0), Pile("A1").transform.localPosition);
		Assert.True(Pile("Stock").isHorizontal);
	}

	[Fact]
	public void GameCenterShowsTheLeaderboard()
	{
		Assert.Contains("Google Play: show leaderboard YOUR_ANDROID_LEADERBOARD_ID", Run("tap GameCenter"));
	}
}
