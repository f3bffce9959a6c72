/*
 * Runs one card game with four aQueue piles, seven bQueue piles and one stock pile, cardsQueue.
 * NewGame clears the piles, builds 52 Poker records (13 ids for each of four types), deals them at
 * random into bQueue and the stock, and resets time, score and moves. A drag is matched to a pile
 * by GetInQueue, which picks the largest rectangle overlap. SwitchQueue then checks CanSwitch,
 * saves a PokerHistory snapshot and moves the cards, and RetreatHistory later restores that
 * snapshot. The static state here (inter, gameOver, the history list) is shared with GameUI and
 * AutoCompleteUI, so Awake must run before any static call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManger : MonoBehaviour {
	public static GameManger inter;
	public  GameObject pokerAsset;
	public TweenPosition promptTween;
	public UIAtlas pokerAtlas;
	public UIAtlas pokerBackgroundAtlas;
	public string pokerBackgroundName;

	
	/// <summary>
	/// aQueue piles take one card at a time: the same type with an id one higher, and only id 0 on
	/// an empty pile. IsWin needs 13 cards in each of them.
	/// </summary>
	public Queue[] aQueue;
	/// <summary>
	/// bQueue piles take runs whose first card is one id lower and from the other type group; an
	/// empty one only takes id 12.
	/// </summary>
	public Queue[] bQueue;
	/// <summary>
	/// CanSwitch never accepts a move into this stock pile.
	/// </summary>
	public Queue cardsQueue;

	Transform uiRootTran;

	private List<Poker> pokers = new List<Poker>();

	/// <summary>
	/// Init adds keys 0..3 and 0..6 with Dictionary.Add, so ClearPokers must empty these first or
	/// the duplicate keys throw.
	/// </summary>
	private Dictionary<int,List<Poker>> aPokerQueue = new Dictionary<int, List<Poker>>();
	private Dictionary<int,List<Poker>> bPokerQueue = new Dictionary<int, List<Poker>>();
	private List<Poker> oPokerQueue = new List<Poker>();

	/// <summary>
	/// Card size in UIRoot units, used for both card and pile collision rectangles.
	/// </summary>
	private int pokerSizeX = 168;
	private int pokerSizeY = 256;

	public static GameType gameType = GameType.RandomType;
	/// <summary>
	/// One snapshot is added for each successful SwitchQueue; NewGame clears the list.
	/// </summary>
	private static List<PokerHistory> pokerHistorys = new List<PokerHistory>();
	/// <summary>
	/// Starts true so Update does not count time before the first NewGame.
	/// </summary>
	public static bool gameOver = true;

	bool isAutoComplete = false;
	float completeTime;

	float time;
	static int _gameTime;
	static int _gameScore;
	public static int moveNumber;

	public static int gameTime
	{
		get { return _gameTime; }
	}
	/// <summary>
	/// Negative values are clamped, e.g. setting -5 stores 0.
	/// </summary>
	public static int gameScore
	{
		get { return _gameScore; }
		set	
		{
			if(value >= 0)
			{
				_gameScore = value;
			}
			else
			{
				_gameScore = 0;
			}
		}
	}
	
	/// <summary>
	/// Needs at least 13 cards in every aQueue pile. Reading it as true also sets gameOver, which
	/// stops the timer in Update.
	/// </summary>
	public bool IsWin
	{
		get
		{
			foreach(Queue q in aQueue)
			{
				if(q.pokerCount < 13)
				{
					return false;
				}
			}
			
			gameOver = true;
			return true;
		}
	}
	
	/// <summary>
	/// True once every pile reports allOpen and the stock holds at most one card, which must be
	/// open if present. SwitchQueue uses this to offer auto complete.
	/// </summary>
	public bool AllPokerOpen
	{
		get
		{
			foreach(Queue q in aQueue)
			{
				if(!q.allOpen) return false;
			}
			foreach(Queue q in bQueue)
			{
				if(!q.allOpen) return false;
			}
			if(cardsQueue.pokerCount > 1) return false;
			if(cardsQueue.lastPoker != null && !cardsQueue.lastPoker.isOpen)
				return false;
			return true;
		}
	}

	/// <summary>
	/// Counts cards still outside the aQueue piles; AutoComplete stops moving cards once this is 0.
	/// </summary>
	public int OtherQueuePokerCount
	{
		get
		{
			int count = 0;
			foreach(Queue q in bQueue)
			{
				count += q.pokerCount;
			}
			count += cardsQueue.pokerCount;
			return count;
		}
	}

	void Awake()
	{
		inter = this;
	}

	// Use this for initialization
	void Start () {
		// All collision rectangles are measured in the local space of the first NGUI root.
		uiRootTran = UIRoot.list[0].transform;
	}

	/// <summary>
	/// The order matters: ClearPokers empties the dictionaries before Init re-adds their keys, and
	/// Init must fill pokers before InitGame deals from it.
	/// </summary>
	public static void NewGame()
	{
		inter.ClearPokers();
		inter.Init();
		inter.InitGame();
		GameUI.Init();
		AutoCompleteUI.Init();
		pokerHistorys.Clear();
		_gameTime = 0;
		gameScore = 0;
		moveNumber = 0;
		gameOver = false;
	}

	void ClearPokers()
	{
		pokers.Clear();
		aPokerQueue.Clear();
		bPokerQueue.Clear();
		oPokerQueue.Clear();
		foreach(Queue q in aQueue)
		{
			q.DestroyClear();
		}
		foreach(Queue q in bQueue)
		{
			q.DestroyClear();
		}
		cardsQueue.DestroyClear();
	}

	//创建游戏数据
	void Init()
	{
		gameOver = false;
		aPokerQueue.Add(0,new List<Poker>());
		aPokerQueue.Add(1,new List<Poker>());
		aPokerQueue.Add(2,new List<Poker>());
		aPokerQueue.Add(3,new List<Poker>());
		
		bPokerQueue.Add(0,new List<Poker>());
		bPokerQueue.Add(1,new List<Poker>());
		bPokerQueue.Add(2,new List<Poker>());
		bPokerQueue.Add(3,new List<Poker>());
		bPokerQueue.Add(4,new List<Poker>());
		bPokerQueue.Add(5,new List<Poker>());
		bPokerQueue.Add(6,new List<Poker>());

		
		// Builds 4 × 13 = 52 records: i picks the type and j gives ids 0..12.
		for(int i=0;i<4;i++)
		{
			PokerColorType type = PokerColorType.Heart;
			switch(i)
			{
			case 0 : type = PokerColorType.Heart;break;
			case 1 : type = PokerColorType.Box;break;
			case 2 : type = PokerColorType.Spade;break;
			case 3 : type = PokerColorType.Plum;break;
			}
			
			for(int j=0;j<13;j++)
			{
				Poker p = new Poker();
				p.id = j;
				p.type = type;
				pokers.Add(p);
			}
		}

		for(int i=0;i<aQueue.Length;i++)
		{
			aQueue[i].id = i;
		}

		for(int i=0;i<bQueue.Length;i++)
		{
			bQueue[i].id = i;
		}
	}

	//开始游戏
	public void InitGame(){
		// LiveType deals nothing here, so the piles stay empty after NewGame.
		switch(gameType)
		{
		case GameType.RandomType:
			InitRandomGame();
			break;
		case GameType.LiveType:
			break;
		}
	}

	//普通游戏
	void InitRandomGame()
	{
		AddBQueue();
		AddOpenQueue();
		pokers.Clear();
	}

	/// <summary>
	/// Pile i gets i + 1 cards (1 to 7, 28 in all). Each card is drawn at random from pokers and
	/// removed, so no card repeats, and only the last card of each pile is opened.
	/// </summary>
	void AddBQueue()
	{
		for(int i=0;i<7;i++)
		{
			int pokerNumber = i + 1;
			List<PokerObject> pokerObjs = new List<PokerObject>();
			for(int j=0;j<pokerNumber;j++)
			{
				Poker p = pokers[Random.Range(0,pokers.Count)];
				bPokerQueue[i].Add(p);
				pokers.Remove(p);
				GameObject g = NGUITools.AddChild(bQueue[i].gameObject,pokerAsset);
				PokerObject pokObj = g.GetComponent<PokerObject>();
				g.name = p.type.ToString() +":"+ p.id;
				pokObj.Set(j,p);
				pokerObjs.Add(pokObj);
				if(j == pokerNumber - 1)
				{
					pokObj.isOpen = true;
				}
			}
			bQueue[i].SetQueue(pokerObjs);
		}
	}

	/// <summary>
	/// Deals the 24 cards left after AddBQueue into the stock, all unopened. The count is read once
	/// because pokers shrinks inside the loop.
	/// </summary>
	void AddOpenQueue()
	{
		List<PokerObject> pokerObjs = new List<PokerObject>();
		int count = pokers.Count;
		for(int i=0;i<count;i++)
		{
			Poker p = pokers[Random.Range(0,pokers.Count)];
			oPokerQueue.Add(p);
			pokers.Remove(p);
			GameObject g = NGUITools.AddChild(cardsQueue.gameObject,pokerAsset);
			PokerObject pokObj = g.GetComponent<PokerObject>();
			g.name = p.type.ToString() +":"+ p.id;
			pokObj.Set(i,p);
			pokerObjs.Add(pokObj);
		}
		cardsQueue.SetQueue(pokerObjs);
	}

	/// <summary>
	/// While playing, adds one to the game time each time more than a second of Time.time has
	/// passed since the last tick. After gameOver it drives AutoComplete only if DoAutoComplete set
	/// the flag.
	/// </summary>
	void Update()
	{
		if(gameOver)
		{
			if(isAutoComplete)
			{
				AutoComplete();
			}

		}
		else
		{
			if(Time.time - time > 1)
			{
				time = Time.time;
				_gameTime ++;
			}

		}
	}

	//获得离拖拽扑克最近的牌堆
	public Queue GetInQueue(PokerObject pokerObj)
	{
		// aQueue piles win outright: bQueue is only checked when no aQueue pile overlaps at all.
		// The result is null when nothing overlaps.
		Queue ret = null;
		float maxOverlap = 0.0f;
		for(int i=0;i<aQueue.Length;i++)
		{
			Queue q = aQueue[i];
			float overlap = PokerOverlaps(pokerObj,q);
			if(overlap > maxOverlap)
			{
				maxOverlap = overlap;
				ret = q;
			}
		}
		if(ret != null) return ret;
		for(int i=0;i<bQueue.Length;i++)
		{
			Queue q = bQueue[i];
			float overlap = PokerOverlaps(pokerObj,q);
			if(overlap > maxOverlap)
			{
				maxOverlap = overlap;
				ret = q;
			}
		}
		return ret;
	}


	//检测扑克和扑克堆交集
	public float PokerOverlaps(PokerObject curPoker,Queue targetQueue)
	{
		// Rectangles become (left, right, bottom, top) in x, y, z, w, with Rect.y used as the top
		// edge. Example: a card spanning x 0..168 and a pile spanning 100..268, with the full 256
		// overlapping vertically, give 68 × 256 = 17408.
		Rect pokerObjRect = GetPokerRect(curPoker);
		Rect queueRect = GetPokerRect(targetQueue);

		Vector4 curPokerObjRect = new Vector4(pokerObjRect.x,pokerObjRect.x + pokerObjRect.width,
		                                      pokerObjRect.y - pokerObjRect.height,pokerObjRect.y);
		Vector4 targetRect = new Vector4(queueRect.x,queueRect.x + queueRect.width,
		                              queueRect.y - queueRect.height,queueRect.y);

		// The overlap's edges give its area, which ranks the closest pile. Zero means no overlap.
		float left = Mathf.Max(curPokerObjRect.x,targetRect.x);
		float bottom = Mathf.Max(curPokerObjRect.z,targetRect.z);
		float right = Mathf.Min(curPokerObjRect.y,targetRect.y);
		float top = Mathf.Min(curPokerObjRect.w,targetRect.w);
		
		if(left > right)
		{
			return 0;
		}
		if(bottom > top)
		{
			return 0;
		}
		
		return (right - left) * (top - bottom);
	}

	//获取扑克堆碰撞器 矩形
	public Rect GetPokerRect(Queue queueObj)
	{
		// The pile rectangle starts at the pile position and grows by pokersDistance, so a longer
		// pile makes a taller target.
		Vector3 uiRootPos = uiRootTran.InverseTransformPoint(queueObj.transform.position);
		int height = pokerSizeY + (int)queueObj.pokersDistance;
		Rect r = new Rect((int)(uiRootPos.x - pokerSizeX * 0.5f),(int)(uiRootPos.y + pokerSizeY * 0.5f) ,pokerSizeX,height);
		return r;
	}
	//扑克碰撞器 
	public Rect GetPokerRect(PokerObject pokerObj)
	{
		Vector3 uiRootPos = uiRootTran.InverseTransformPoint(pokerObj.transform.position);
		Rect r = new Rect((int)(uiRootPos.x - pokerSizeX * 0.5f),(int)(uiRootPos.y + pokerSizeY * 0.5f) ,pokerSizeX,pokerSizeY);
		return r;
	}

	//切换扑克堆
	//停靠位置会变
	public static bool SwitchQueue(List<PokerObject> pokerObj,Queue targetQueue)
	{
		// The snapshot is taken before any change, so RetreatHistory returns to the state before
		// this move.
		if(CanSwitch(pokerObj,targetQueue))
		{
			//保存记录
			pokerHistorys.Add(PokerHistory.AddNewPokerHistory(inter.aQueue,inter.bQueue,inter.cardsQueue));
			//旧扑克堆中移除当前扑克
			pokerObj[0].queue.Remove(pokerObj);
			//新扑克堆中添加当前扑克
			targetQueue.AddRange(pokerObj);
			//保存原扑克堆排序
			pokerObj[0].queue.Restart();
			//新扑克堆排序 
			targetQueue.Restart();

			Debug.Log("CanSwitch");
			
			// The win and auto complete checks run after every successful move.
			if(inter.IsWin)
			{
				GameUI.ShowYouWin();
			}

			if(inter.AllPokerOpen)
			{
				AutoCompleteUI.Show();
			}

			return true;
		}
		Debug.Log("Type:"+pokerObj[0].getData.type.ToString() +" ID:"+ pokerObj[0].getData.id + " DontCanSwitch");
		return false;
	}
	
	/// <summary>
	/// Accepts the same type with an id exactly one higher than the pile's top card, e.g. id 4 onto
	/// id 3. An empty pile only takes id 0, and a null card is refused.
	/// </summary>
	public static bool AQueueCanSwitch(PokerObject pokerObj,Queue targetQueue)
	{
		if(pokerObj == null) return false;
		if(targetQueue.pokerCount != 0)
		{
			if(pokerObj.getData.type == targetQueue.lastPokerData.type 
			   && pokerObj.getData.id - targetQueue.lastPokerData.id == 1)
			{
				return true;
			}
		}
		else
		{
			if(pokerObj.getData.id == 0)
			{
				return true;
			}
		}

		return false;
	}

	//是否可以切换扑克堆
	public static bool CanSwitch(List<PokerObject> pokerObj,Queue targetQueue)
	{
		// Only the run's first card is checked against the target pile.
		switch(targetQueue.type)
		{
		case QueueType.AQueue:
			//切换的扑克数大于1个
			if(pokerObj.Count > 1)return false;
			return AQueueCanSwitch(pokerObj[0],targetQueue);

		case QueueType.BQueue:
			if(targetQueue.pokerCount != 0)
			{
				// Box and Heart form one group and Plum and Spade the other. Example: a top card
				// of Box id 7 accepts a Plum or Spade id 6.
				if(targetQueue.lastPokerData.id - pokerObj[0].getData.id == 1)
				{
					//检测花色
					if(targetQueue.lastPokerData.type == PokerColorType.Box
					   || targetQueue.lastPokerData.type == PokerColorType.Heart)
					{
						if(pokerObj[0].getData.type == PokerColorType.Plum
						   || pokerObj[0].getData.type == PokerColorType.Spade)
						{
							return true;
						}
					}
					else 
					{
						if(pokerObj[0].getData.type == PokerColorType.Box
						   || pokerObj[0].getData.type == PokerColorType.Heart)
						{
							return true;
						}
					}
				}
			}
			else
			{
				if(pokerObj[0].getData.id == 12)
				{
					return true;
				}
			}
			
			break;
		case QueueType.CardsQueue:
			
			break;
		}
		return false;
	}

	//自动切换扑克堆
	//同CanSwitch
	public static Queue AutoSwitch(List<PokerObject> pokerObj)
	{
		// Tries the aQueue piles first, then bQueue, and takes the first accepting pile in array
		// order. The move goes through SwitchQueue, so it is recorded in history.
		Queue ret = null;
		//检测A牌队列
		foreach(Queue q in inter.aQueue)
		{
			if(CanSwitch(pokerObj,q))
			{
				ret = q;
				break;
			}
		}
		//检查B牌堆
		if(ret == null)
		{
			foreach(Queue q in inter.bQueue)
			{
				if(CanSwitch(pokerObj,q))
				{
					ret = q;
					break;
				}
			}
		}
		if(ret != null)
		{
			SwitchQueue(pokerObj,ret);
		}
		return ret;
	}

	//对外开放自动完成接口
	public static void DoAutoComplete()
	{
		// Setting gameOver stops the timer; Update then calls AutoComplete each frame.
		inter.isAutoComplete = true;
		GameManger.gameOver = true;
	}


	//自动完成
	//在所有扑克翻开状态下调用
	public static void AutoComplete()
	{
		// Moves at most one card every 0.3 seconds. For each aQueue pile in order, it prefers the
		// stock's last card. Otherwise it takes the fitting last card of the bQueue piles, where a
		// later pile overrides an earlier one. The card moves through SwitchQueue and then snaps
		// to its target position.
		if(Time.time - inter.completeTime > 0.3f)
		{
			inter.completeTime = Time.time;
			if(inter.OtherQueuePokerCount != 0)
			{
				PokerObject target = null;
				
				AudionManger.inter.Play("sdk_card_03");
				
				foreach(Queue a in inter.aQueue)
				{
					if(inter.cardsQueue.lastPoker != null)
					{
						if(AQueueCanSwitch(inter.cardsQueue.lastPoker,a))
						{
							target = inter.cardsQueue.lastPoker;
						}
					}
					if(target == null)
					{
						foreach(Queue b in inter.bQueue)
						{
							if(b.lastPoker != null)
							{
								if(AQueueCanSwitch(b.lastPoker,a))
								{
									target = b.lastPoker;
								}
							}
						}
					}
					if(target != null)
					{
						List<PokerObject> list =new List<PokerObject>();
						list.Add(target);
						SwitchQueue(list,a);
						break;
					}
				}			
				target.SetPosition(target.targetPosition);
			}
		}

	}
	
	//扑克提示
	public void GetPrompt()
	{
		// Looks for a hint in this order: a bQueue top card onto an aQueue pile; then a bQueue run
		// from its first open card onto another bQueue pile; then stock cards onto an aQueue pile;
		// then stock cards onto a bQueue pile. The first match found wins.
		List<PokerObject> prompts = new List<PokerObject>();
		Queue targetQueue = null;
		bool canPrompt = false;
		
		foreach(Queue bQ in bQueue)
		{
			foreach(Queue aQ in aQueue)
			{
				if(AQueueCanSwitch(bQ.lastPoker,aQ))
				{
					canPrompt = true;
					prompts.AddRange(bQ.GetChildPokers(bQ.lastPoker.id));
					targetQueue = aQ;
					break;
				}
			}
			if(canPrompt) break;
		}
		
		if(!canPrompt)
		{
			foreach(Queue bq in bQueue)
			{
				PokerObject topPoker = bq.getFirstOpenPoker;
				if(topPoker != null)
				if(topPoker.getData.id == 12 && topPoker == bq.GetPoker(0))
				{
					topPoker = null;
				}
				if(topPoker != null)
				{
					foreach(Queue bQ in bQueue)
					{
						if(CanSwitch(topPoker.queue.GetChildPokers(topPoker.id),bQ))
						{
							canPrompt = true;
							prompts.AddRange(topPoker.queue.GetChildPokers(topPoker.id));
							targetQueue = bQ;
							break;
						}
					}
				}
				if(canPrompt) break;
			}
		}
		if(cardsQueue.getFirstOpenPoker != null)
		{
			if(!canPrompt)
			{
				bool started = false;
				// Until started is set, the first pass runs even though i starts at its end value.
				// The loop steps i down from the first open card and wraps to the top of the stack,
				// checking each card once.
				for(int i = cardsQueue.getFirstOpenPoker.id; !started || i != cardsQueue.getFirstOpenPoker.id;)
				{
					started = true;
					PokerObject topPoker = cardsQueue.GetPoker(i);
					if(topPoker != null)
					{
						foreach(Queue aQ in aQueue)
						{
							if(AQueueCanSwitch(topPoker,aQ))
							{
								canPrompt = true;
								prompts.AddRange(topPoker.queue.GetChildPokers(topPoker.id));
								targetQueue = aQ;
								break;
							}
						}
					}
					if(canPrompt) break;

					if(i-- <0 )
					{
						i = cardsQueue.pokerCount-1;
					}
				}
			}
			
			if(!canPrompt)
			{
				
				bool started = false;
				for(int i = cardsQueue.getFirstOpenPoker.id; !started || i != cardsQueue.getFirstOpenPoker.id;)
				{
					started = true;
					PokerObject topPoker = cardsQueue.GetPoker(i);
					if(topPoker != null)
					{
						foreach(Queue b in bQueue)
						{
							if(CanSwitch(topPoker.queue.GetChildPokers(topPoker.id),b))
							{
								canPrompt = true;
								prompts.AddRange(topPoker.queue.GetChildPokers(topPoker.id));
								targetQueue = b;
								break;
							}
						}
					}
					if(canPrompt) break;
					
					if(i-- <0 )
					{
						i = cardsQueue.pokerCount-1;
					}
				}
			}
		}
		else
		{
			// When the stock has no open card, the hint is its last card, with the stock itself as
			// the target.
			if(!canPrompt)
			{
				if(cardsQueue.pokerCount >= 1)
				{
					prompts.Add(cardsQueue.lastPoker);
					targetQueue = cardsQueue;
					canPrompt = true;
				}
			}
		}

		if(canPrompt)
		{
			// Only one Prompt is created; later hints reuse its tween.
			if(promptTween == null)
			{
				promptTween = Prompt.AddPrompt(prompts,targetQueue);
			}else
			{
				promptTween.GetComponent<Prompt>().SetPrompt(prompts,targetQueue);
			}
		}else
		{
			GameUI.ShowNoValid();
		}

	}

	public void HidePrompt()
	{
		if(promptTween != null)
		{
			promptTween.GetComponent<Prompt>().Hide();
		}
	}

	/// <summary>
	/// Restores the latest snapshot. Each pile is cleared and refilled with its saved card objects,
	/// each card is Set with its saved index and data, and the pile is re-laid out. The snapshot is
	/// then removed, so repeated calls undo one move each. Returns false when the history is empty.
	/// </summary>
	public static bool RetreatHistory()
	{
		if(pokerHistorys.Count > 0)
		{
			PokerHistory ph = pokerHistorys[pokerHistorys.Count - 1];
			for(int i=0;i<inter.aQueue.Length;i++)
			{
				List<PokerHistoryItem> items = ph.aPokerQueue[i];
				List<PokerObject> list = new List<PokerObject>();
				for(int j=0;j<items.Count;j++)
				{
					PokerHistoryItem item = items[j];
					PokerObject pok = item.pokerObj;
					list.Add(pok);
					pok.Set(j,item.data);
				}
				inter.aQueue[i].Clear();
				inter.aQueue[i].AddRange(list);
				inter.aQueue[i].Restart();
			}

			for(int i=0;i<inter.bQueue.Length;i++)
			{
				List<PokerHistoryItem> items = ph.bPokerQueue[i];
				List<PokerObject> list = new List<PokerObject>();
				for(int j=0;j<items.Count;j++)
				{
					PokerHistoryItem item = items[j];
					PokerObject pok = item.pokerObj;
					list.Add(pok);
					pok.Set(j,item.data);
				}
				inter.bQueue[i].Clear();
				inter.bQueue[i].AddRange(list);
				inter.bQueue[i].Restart();
			}
			if(inter.cardsQueue != null)
			{
				List<PokerHistoryItem> items = ph.oPokerQueue;
				List<PokerObject> list = new List<PokerObject>();
				for(int i=0;i<items.Count;i++)
				{
					PokerHistoryItem item = items[i];
					PokerObject pok = item.pokerObj;
					list.Add(pok);
					pok.Set(i,item.data);
				}
				inter.cardsQueue.Clear();
				inter.cardsQueue.AddRange(list);
				inter.cardsQueue.Restart();
			}
			pokerHistorys.Remove(ph);
			return true;
		}
		return false;
	}
}
