// The host's part of the engine: the "Init" and "Game" scenes built in code, with the prefabs,
// placeholder atlases and blank sounds that the scenes' fields and Resources.Load name.
using UnityEngine;

/// <summary>
/// Register must follow Engine.Reset, which clears both tables it fills; Engine.Load then runs the
/// builder named by the level and wakes the roots it made.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Init"] = BuildInit;
		Engine.scenes["Game"] = BuildGame;
		// Blank clips keyed by name, as AudionManger.Play looks effects up through Resources.Load.
		foreach (string sound in new[] { "sdk_card_03", "sdk_card_04", "UI Click Smooth (mono)", "UI Toggle Voice Tripe Note Enable (stereo)", "UI Click Deep (mono)" })
			Resources.assets[sound] = new AudioClip(sound);
		// The ghost-card prefab is taken out of the scene, so it is never woken or updated; its
		// UISprite carries the spriteName that Host's hint line prints.
		GameObject ghost = Engine.Asset(new GameObject("PromptPoker"));
		ghost.AddComponent<UISprite>();
		Resources.assets["PromptPoker"] = ghost;
	}

	static void BuildInit()
	{
		Add("InitGame", null).AddComponent<InitGame>();
		Add("UmengManager", null).AddComponent<UmengManager>();
	}

	/// <summary>
	/// A null parent makes a root; Load wakes only roots and recurses into their children, so each
	/// object here is woken through its root. The position is local.
	/// </summary>
	static GameObject Add(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static UIEventListener Button(string name, Transform parent)
	{
		return Add(name, parent).AddComponent<UIEventListener>();
	}

	static UILabel Label(string name, Transform parent)
	{
		return Add(name, parent).AddComponent<UILabel>();
	}

	static UIAtlas Atlas(string name)
	{
		// Atlases are assets kept out of the scene, so they are never woken or updated.
		return Engine.Asset(new GameObject(name)).AddComponent<UIAtlas>();
	}

	static TweenScale Panel(GameObject g)
	{
		// Disabled until ResetToPlay; 0.2 seconds at the default step of 1/30 is 6 frames. From
		// and to both default to one, so it scales nothing until set.
		TweenScale t = g.AddComponent<TweenScale>();
		t.duration = 0.2f;
		t.enabled = false;
		return t;
	}

	static Queue Pile(string name, Transform parent, QueueType type, float x = 0)
	{
		Queue q = Add(name, parent, x).AddComponent<Queue>();
		q.type = type;
		return q;
	}

	static void BuildGame()
	{
		GameObject root = Add("UI Root", null);
		UIRoot uiRoot = root.AddComponent<UIRoot>();
		// UIRoot scales itself by 2/2270 so that 2270 units fill the camera's height of 2, and
		// Anchor uses half of it, 1135, as the distance to a corner.
		uiRoot.manualHeight = 2270;
		GameObject cam = Add("Camera", root.transform);
		UICamera.mainCamera = cam.AddComponent<Camera>();
		cam.AddComponent<UICamera>();
		UICamera.hoveredObject = root;

		UISprite table = Add("Background", root.transform).AddComponent<UISprite>();
		table.spriteName = "Table Green";
		UIScaleToScene scale = table.gameObject.AddComponent<UIScaleToScene>();
		scale.uiSprite = table;
		scale.uiRoot = uiRoot;
		Add("Scene", null).AddComponent<UIToSceneScript>();

		// Corners are in half-screen units: (-1, 1) is top left, (1, 1) top right and (0, -1) the
		// bottom middle.
		Transform topLeft = Corner("TopLeft", root.transform, -1, 1);
		Transform topRight = Corner("TopRight", root.transform, 1, 1);
		Transform bottom = Corner("Bottom", root.transform, 0, -1);

		UIGrid grid = Add("AQueues", topLeft).AddComponent<UIGrid>();
		grid.cellWidth = 180;
		grid.cellHeight = 270;
		Queue[] aQueue = new Queue[4];
		for (int i = 0; i < 4; i++) aQueue[i] = Pile("A" + i, grid.transform, QueueType.AQueue);
		Transform bQueues = Add("BQueues", topLeft).transform;
		Queue[] bQueue = new Queue[7];
		for (int i = 0; i < 7; i++) bQueue[i] = Pile("B" + i, bQueues, QueueType.BQueue, i * 180);
		Queue stock = Pile("Stock", topRight, QueueType.CardsQueue);
		// The flash needs its own UISprite, since TweenColor writes the color through
		// GetComponent; it starts inactive, and Host prints "Stock flashing" while it is active.
		GameObject flash = Add("Flash", stock.transform);
		flash.AddComponent<UISprite>();
		TweenColor flashTween = flash.AddComponent<TweenColor>();
		flashTween.to = new Color(1, 1, 0.5f, 1);
		flashTween.enabled = false;
		flash.SetActive(false);

		// One object carries both the position tween GameManger holds and the Prompt that Host
		// reaches with GetComponent; it starts inactive, so no hint line shows.
		GameObject promptObject = Add("PromptTween", root.transform);
		TweenPosition promptTween = promptObject.AddComponent<TweenPosition>();
		promptTween.enabled = false;
		Prompt prompt = promptObject.AddComponent<Prompt>();
		prompt.lightFlash = flashTween;
		prompt.promptParent = promptTween;
		promptObject.SetActive(false);

		// The card prefab stays out of the scene; the manager receives it as pokerAsset, with all
		// its parts wired and its tweens stopped.
		GameObject card = Engine.Asset(new GameObject("Poker"));
		PokerObject poker = card.AddComponent<PokerObject>();
		poker.sprite = card.AddComponent<UISprite>();
		poker.tweenPosition = card.AddComponent<TweenPosition>();
		poker.tweenScale = card.AddComponent<TweenScale>();
		poker.tweenPosition.duration = poker.tweenScale.duration = 0.2f;
		poker.tweenPosition.enabled = poker.tweenScale.enabled = false;
		poker.boxCollider = card.AddComponent<BoxCollider>();

		GameManger manager = Add("GameManger", null).AddComponent<GameManger>();
		manager.pokerAsset = card;
		manager.promptTween = promptTween;
		manager.pokerAtlas = Atlas("Classic Cards");
		manager.pokerBackgroundAtlas = Atlas("Card Backs");
		manager.pokerBackgroundName = "Back Blue";
		manager.aQueue = aQueue;
		manager.bQueue = bQueue;
		manager.cardsQueue = stock;

		GameUI gameUI = Add("GameUI", root.transform).AddComponent<GameUI>();
		gameUI.uiRoot = uiRoot;
		gameUI.aQueueTran = grid;
		gameUI.bQueueTran = bQueues;
		gameUI.oQueueTran = stock;
		gameUI.scoreLabel = Label("Score", gameUI.transform);
		gameUI.timeLabel = Label("Time", gameUI.transform);
		gameUI.moveLabel = Label("Move", gameUI.transform);
		gameUI.youWinLabel = Label("You Win", gameUI.transform);
		gameUI.noValidMove = Label("No valid move", gameUI.transform);

		// The menu's bar hangs from the bottom corner; Host judges the menu by its local y, which
		// this tween moves over 0.3 seconds.
		GameObject bar = Add("MenuBar", bottom);
		bar.AddComponent<UIMatchAD>();
		GameObject menuObject = Add("Menu", bar.transform);
		MenuUI menu = menuObject.AddComponent<MenuUI>();
		menu.tweenPosition = menuObject.AddComponent<TweenPosition>();
		menu.tweenPosition.duration = 0.3f;
		menu.tweenPosition.enabled = false;
		menu.newGameButton = Button("NewGame", menuObject.transform);
		menu.settingButton = Button("Setting", menuObject.transform);
		menu.gameCenterButton = Button("GameCenter", menuObject.transform);
		menu.promptButton = Button("Prompt", menuObject.transform);
		menu.retreatButton = Button("Retreat", menuObject.transform);

		GameObject settingObject = Add("SettingPanel", root.transform);
		SettingUI setting = settingObject.AddComponent<SettingUI>();
		setting.tweenScale = Panel(settingObject);
		setting.musiceButton = Button("Music", settingObject.transform);
		setting.musiceSprite = setting.musiceButton.gameObject.AddComponent<UISprite>();
		setting.musiceLabel = Label("MusicLabel", settingObject.transform);
		setting.soundButton = Button("Sound", settingObject.transform);
		setting.soundSprite = setting.soundButton.gameObject.AddComponent<UISprite>();
		setting.soundLabel = Label("SoundLabel", settingObject.transform);
		setting.gameBackground = Button("GameBackground", settingObject.transform);
		setting.pokerBackground = Button("PokerBackground", settingObject.transform);
		setting.pokerPattern = Button("PokerPattern", settingObject.transform);
		setting.closeButton = Button("Close", settingObject.transform);

		// Added active on purpose: AutoCompleteUI sets inter in Start and only then hides itself.
		Add("Auto Complete", root.transform).AddComponent<AutoCompleteUI>();

		// A picker's choice index picks the same index in its arrays, so buttons and sprite names
		// or atlases must match in count and order; index 0 here, Table Green, is also the table's
		// starting sprite.
		GameBackgroundSelectUI backgrounds = Picker<GameBackgroundSelectUI>("Backgrounds", root.transform, "Background:", "Green", "Blue", "Red");
		backgrounds.background = table;
		backgrounds.spriteNames = new[] { "Table Green", "Table Blue", "Table Red" };
		PokerBackgroundSelectUI backs = Picker<PokerBackgroundSelectUI>("Card Backs", root.transform, "Back:", "Blue", "Red");
		backs.spriteNames = new[] { "Back Blue", "Back Red" };
		PokerSelectUI faces = Picker<PokerSelectUI>("Card Faces", root.transform, "Face:", "Classic", "Large");
		faces.atlases = new[] { manager.pokerAtlas, Atlas("Large Cards") };

		GameObject audio = Add("AudionManger", null);
		audio.AddComponent<AudionManger>().music = new AudioClip("Music");
		Add("StartScene", null).AddComponent<StartScene>();
	}

	/// <summary>
	/// Buttons are named prefix plus choice, such as "Face:Large", which is the name Host's tap
	/// takes; every picker starts active so its Start can wire them.
	/// </summary>
	static T Picker<T>(string name, Transform parent, string prefix, params string[] choices) where T : SelectUI<T>, new()
	{
		GameObject g = Add(name, parent);
		T picker = g.AddComponent<T>();
		picker.tweenScale = Panel(g);
		picker.choices = new UIEventListener[choices.Length];
		for (int i = 0; i < choices.Length; i++) picker.choices[i] = Button(prefix + choices[i], g.transform);
		return picker;
	}

	static Transform Corner(string name, Transform parent, float x, float y)
	{
		GameObject g = Add(name, parent);
		Anchor a = g.AddComponent<Anchor>();
		a.x = x;
		a.y = y;
		return g.transform;
	}
}

/// <summary>Keeps an object at a corner or edge of the screen, in the UI root's units, as an NGUI
/// anchor in the scene would.</summary>
public class Anchor : MonoBehaviour
{
	public float x, y;

	void Update()
	{
		// Half the root height, scaled in x by the aspect ratio: in portrait 1080x1920 the
		// top-right corner sits at (638.4, 1135), after a rotate at (2017.8, 1135). Only the first
		// registered root counts.
		float half = UIRoot.list[0].activeHeight / 2f;
		transform.localPosition = new Vector3(x * half * Screen.width / Screen.height, y * half, 0);
	}
}
