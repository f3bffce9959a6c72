// The host example: starts the engine stand-in on Android at 1080x1920, loads "Init", then reads
// one command a line, runs it with a second of frames, and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Start must run first: Screen reads GameManger.inter and GameUI.inter, and Start returns only
/// after the Game level has loaded and run a second.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		// IndexOf gives -1 without --seed; otherwise the next argument is the seed, so "--seed 42"
		// seeds Unity's random state with 42.
		int seed = Array.IndexOf(args, "--seed");
		Start(args.Contains("--offline"), seed >= 0 ? int.Parse(args[seed + 1]) : (int?)null);
		Console.WriteLine(Screen());
		string line;
		// A typed quit returns from Main at once; running out of input instead still sends the
		// quit message through the call after the loop.
		while ((line = Console.ReadLine()) != null)
		{
			if (!Run(line)) return;
			Console.WriteLine(Screen());
		}
		Run("quit");
	}

	public static void Start(bool offline, int? seed)
	{
		// Reset clears the scene table and Resources.assets, so Scenes.Register must follow it.
		Engine.Reset();
		if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
		// Device and screen are set before Init loads, so scene code sees a 1080x1920 portrait
		// Android phone from its first Awake.
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		UnityEngine.Screen.width = 1080;
		UnityEngine.Screen.height = 1920;
		UnityEngine.Screen.orientation = ScreenOrientation.Portrait;
		Scenes.Register();
		Application.LoadLevel("Init");
		// Levels load at a frame's end, so this frame builds the Init scene.
		Engine.Frame();
		// On a phone the engine sends a not-paused callback once the first scene is awake.
		Engine.SendToAll("OnApplicationPause", false);
		while (Engine.loadedLevel != "Game") Engine.Frame();
		Frames(1);
	}

	public static void Frames(float seconds)
	{
		// At the default step of 1/30 a second is about 30 frames; zero or less runs none.
		for (float t = 0; t < seconds; t += Engine.step) Engine.Frame();
	}

	/// <summary>The active object of that name, or null.</summary>
	public static GameObject Find(string name)
	{
		return Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	/// <summary>Runs one typed command and a second of frames; false after quit.</summary>
	public static bool Run(string line)
	{
		// Only the command word is split off: "drag C B0" gives arg "C B0", and names with spaces
		// such as "Auto Complete" stay whole.
		string[] w = line.Trim().Split(' ', 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0])
		{
		case "tap":
			GameObject target = arg == "Stock" ? StockSpot() : Find(arg);
			if (target == null) Console.WriteLine("No object named " + arg);
			else target.SendMessage("OnClick");
			break;
		case "drag":
			string[] names = arg.Split(' ');
			GameObject card = Find(names[0]);
			GameObject pile = names.Length > 1 ? Find(names[1]) : null;
			if (card == null || pile == null)
			{
				Console.WriteLine("No card and pile named " + arg);
				break;
			}
			// The pointer is put on the pile's screen point before the drag messages, so the drop
			// lands over that pile; the zero delta moves nothing.
			Input.mousePosition = UICamera.mainCamera.WorldToScreenPoint(pile.transform.position);
			card.SendMessage("OnDrag", Vector2.zero);
			card.SendMessage("OnDragEnd");
			break;
		case "swipe":
			if (arg != "up" && arg != "down")
			{
				Console.WriteLine("Swipe up or down");
				break;
			}
			// A swipe is a touch at x 540 from y 800 to 1100 (up) or 500 (down); the frame between
			// keeps Began and Ended apart, as every frame clears input.
			UICamera.hoveredObject = Find("UI Root");
			Touch(TouchPhase.Began, 800);
			Engine.Frame();
			Touch(TouchPhase.Ended, arg == "up" ? 1100 : 500);
			break;
		case "back":
			Input.keysDown.Add(KeyCode.Escape);
			break;
		case "pause":
			Engine.SendToAll("OnApplicationPause", true);
			Engine.SendToAll("OnApplicationPause", false);
			break;
		case "answer":
			MNDialogResult result;
			// Enum.TryParse here is case-sensitive and also takes a number, so "rated" fails and
			// "0" parses.
			if (MobileNativeRateUs.open == null) Console.WriteLine("No rate dialog is open");
			else if (!Enum.TryParse(arg, out result)) Console.WriteLine("Answer RATED, REMIND or DECLINED");
			else MobileNativeRateUs.open.Press(result);
			break;
		case "wait":
			float seconds;
			if (float.TryParse(arg, out seconds)) Frames(seconds);
			else Console.WriteLine("Wait takes seconds");
			break;
		case "rotate":
			bool portrait = UnityEngine.Screen.orientation == ScreenOrientation.Portrait;
			UnityEngine.Screen.orientation = portrait ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
			// Swapping the sizes turns 1080x1920 into 1920x1080 and back; Anchor rereads both each
			// update.
			int width = UnityEngine.Screen.width;
			UnityEngine.Screen.width = UnityEngine.Screen.height;
			UnityEngine.Screen.height = width;
			break;
		case "quit":
			Engine.SendToAll("OnApplicationQuit", null);
			return false;
		case "":
			break;
		default:
			Console.WriteLine("Unknown command: " + w[0]);
			break;
		}
		// Every command but quit, unknown and rejected ones too, is followed by a second of
		// frames.
		Frames(1);
		return true;
	}

	static void Touch(TouchPhase phase, float y)
	{
		Input.touches.Add(new Touch { phase = phase, position = new Vector2(540, y) });
	}

	/// <summary>The face-down card shown on the stock, else the stock itself.</summary>
	static GameObject StockSpot()
	{
		Queue stock = GameManger.inter.cardsQueue;
		// The first face-down, active card in the stock's list; with none, the pile itself gets
		// the tap.
		PokerObject shown = stock.getAllPokers.FirstOrDefault(p => !p.isOpen && p.gameObject.activeSelf);
		return shown != null ? shown.gameObject : stock.gameObject;
	}

	static string Card(PokerObject p)
	{
		return p.isOpen ? p.name : "##";
	}

	static bool Shown(MonoBehaviour panel)
	{
		// SelectUI.Hide only tweens the scale to zero and leaves the object active, so a panel
		// counts as shown until its x scale drops to 0.01.
		return panel != null && panel.gameObject.activeInHierarchy && panel.transform.localScale.x > 0.01f;
	}

	/// <summary>The screen as text, read from the scene.</summary>
	public static string Screen()
	{
		GameManger gm = GameManger.inter;
		GameUI ui = GameUI.inter;
		StringBuilder s = new StringBuilder("------------------------------------------------------------\n");
		s.Append(ui.scoreLabel.text + "  " + ui.timeLabel.text + "  " + ui.moveLabel.text + "\n");
		Queue stock = gm.cardsQueue;
		s.Append("Stock: " + stock.getAllPokers.Count(p => !p.isOpen) + " face-down, shown:");
		foreach (PokerObject p in stock.getAllOpenPokers.Where(p => p.gameObject.activeSelf)) s.Append(" " + p.name);
		s.Append("\n");
		// A foundation shows its last card and card count, or - with none.
		foreach (Queue a in gm.aQueue) s.Append(a.name + ": " + (a.lastPoker == null ? "-" : a.lastPoker.name + " (" + a.pokerCount + ")") + "   ");
		s.Append("\n");
		foreach (Queue b in gm.bQueue) s.Append(b.name + ": " + string.Join(" ", b.getAllPokers.Select(Card)) + "\n");
		List<string> visible = new List<string>();
		if (MenuUI.inter.tweenPosition.transform.localPosition.y > -175) visible.Add("Menu");
		if (Shown(SettingUI.inter)) visible.Add("Setting (" + SettingUI.inter.musiceLabel.text + ", " + SettingUI.inter.soundLabel.text + ")");
		if (Shown(GameBackgroundSelectUI.inter)) visible.Add("Backgrounds");
		if (Shown(PokerBackgroundSelectUI.inter)) visible.Add("Card Backs");
		if (Shown(PokerSelectUI.inter)) visible.Add("Card Faces");
		if (AutoCompleteUI.inter.gameObject.activeSelf) visible.Add("Auto Complete");
		if (ui.youWinLabel.gameObject.activeSelf) visible.Add("You Win");
		if (ui.noValidMove.gameObject.activeSelf) visible.Add("No valid move");
		s.Append("Visible: " + string.Join(", ", visible) + "\n");
		Prompt prompt = gm.promptTween.GetComponent<Prompt>();
		// A hint line needs both an active prompt and a target pile.
		if (prompt.gameObject.activeInHierarchy && prompt.targetQueue != null)
		{
			IEnumerable<string> ghosts = prompt.Children().Where(g => g.activeSelf).Select(g => g.GetComponent<UISprite>().spriteName);
			s.Append("Hint: " + string.Join(" ", ghosts) + " -> " + prompt.targetQueue.name + "\n");
		}
		if (prompt.lightFlash.gameObject.activeInHierarchy) s.Append("Hint: Stock flashing\n");
		s.Append("Table: " + Find("Background").GetComponent<UISprite>().spriteName + " | Card back: " + gm.pokerBackgroundName + " | Cards: " + gm.pokerAtlas.name + "\n");
		s.Append("Banner: " + (ADManger.ADHight > 0 ? "on screen, ADHight " + ADManger.ADHight : "none"));
		return s.ToString();
	}

	static IEnumerable<GameObject> Children(this Component c)
	{
		for (int i = 0; i < c.transform.childCount; i++) yield return c.transform.GetChild(i).gameObject;
	}
}
