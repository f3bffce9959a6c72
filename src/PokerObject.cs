/*
 * MonoBehaviour for one card on the table. It keeps the card's Poker data, chooses its face or
 * back sprite each frame, and tweens toward the target position its pile sets. Dragging moves the
 * card and its followers through Queue.UpdateChildPosition, and on release GameManger decides
 * whether the stack fits another pile. A click turns up a face-down CardsQueue card or lets
 * GameManger.AutoSwitch choose a destination; successful moves raise moveNumber and change
 * gameScore.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PokerObject:MonoBehaviour{
	public UISprite sprite;
	public TweenPosition tweenPosition;
	public TweenScale tweenScale;
	public Queue queue;
	public int id;
	public BoxCollider boxCollider;
	public Vector3 targetPosition;
	private Transform myTran;
	public bool isDrag;
	private Poker pokerData;
	private int spriteDepth;
	public bool isOpen{
		get{
			if(pokerData==null){
				return false;
			}
			return pokerData.isOpen;
		}
		set{
			pokerData.isOpen=value;
		}
	}
	public Poker getData{
		get {
			return pokerData;
		}
	}
	public void Set(int listID, Poker data){
		Init(listID);
		pokerData=data;
		boxCollider=GetComponent<BoxCollider>();
		myTran=transform;
	}
	public void Init(int listID){
		id=listID;
		SetDepth(listID);
	}
	public void SetDepth(int dep){
		sprite.depth=dep;
		spriteDepth=dep;
	}
	public void SetPosition(Vector3 targetPos){
		SetPosition(targetPos,0);
	}
	private float time;
	private float waitTime;
	/// <summary>
	/// The move is not started here; Update begins the tween once toPosTime seconds have passed
	/// since this call.
	/// </summary>
	public void SetPosition(Vector3 targetPos, float toPosTime){
		targetPosition=targetPos;
		time=Time.time;
		waitTime=toPosTime;
	}
	private bool isMoving;
	void Update () {
		if(isOpen){
			if(sprite.atlas!=GameManger.inter.pokerAtlas){
				sprite.atlas=GameManger.inter.pokerAtlas;
			}
			// Face sprite names join the type name, an underscore and the id, so a type named X
			// with id 5 gives X_5.
			sprite.spriteName=pokerData.type.ToString()+"_"+pokerData.id;
		}else{
			if(sprite.atlas!=GameManger.inter.pokerBackgroundAtlas){
				sprite.atlas=GameManger.inter.pokerBackgroundAtlas;
			}
			sprite.spriteName=GameManger.inter.pokerBackgroundName;
		}
		// A tween starts only when the card is more than 1 unit from its target, not dragged, past
		// its wait and not already tweening. A target set during a tween is therefore picked up
		// after that tween ends.
		if(Vector3.Distance(myTran.localPosition,targetPosition)>1&&!isDrag&&Time.time-time>waitTime&&!tweenPosition.enabled){
			tweenPosition.from=myTran.localPosition;
			tweenPosition.to=targetPosition;
			tweenPosition.ResetToPlay();
			if(queue.type!=QueueType.CardsQueue){
				tweenScale.ResetToPlay();
			}
			isMoving=true;
			
		}
		if(!tweenPosition.enabled&&!isDrag){
			isMoving=false;
			sprite.depth=spriteDepth;
		}

		// Moving face-up cards outside CardsQueue draw 60 above their base depth so they pass over
		// other cards.
		if(isOpen&&isMoving&&queue.type!=QueueType.CardsQueue&&tweenPosition.enabled){
			sprite.depth=spriteDepth+60;
		}
	}

	void OnDrag (Vector2 delta)
	{
		GameManger.inter.HidePrompt();
		if (GameManger.gameOver)
			return;
		isDrag=true;
		if(!isOpen){
			return;
		}
		// In CardsQueue a card is locked when the card before it is open; for example, id 2 cannot
		// move while card 1 is open.
		if(queue.type==QueueType.CardsQueue&&id>0&&queue.GetPoker(id-1).isOpen){
			return;
		}
		Vector3 position = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,1));
		position = transform.parent.InverseTransformPoint(position);
		position = new Vector3(position.x,position.y,0);
		transform.localPosition=position;
		sprite.depth = 60;
		queue.UpdateChildPosition(id,60);
	}
	void OnDragEnd(){
		isDrag=false;
		Queue q=GameManger.inter.GetInQueue(this);
		if(q!=null){
			Debug.Log("InQueue:"+q.name);
			List<PokerObject> tempList=queue.GetChildPokers(id);
			bool addScore=false;
			if(queue.GetPoker(tempList[0].id-1)!=null){
				if(!queue.GetPoker(tempList[0].id-1).isOpen){
					addScore=true;
				}
			}else addScore=true;
			QueueType fromType=queue.type;
			if(GameManger.SwitchQueue(tempList, q)){
				queue.EndDragChildPosition();
				GameManger.moveNumber++;
				AddScore(tempList,q,addScore,fromType);
				return;
			}
		}
		// A failed or off-pile drop restores depth and relays out the parent pile, so every card
		// tweens back to its target.
		sprite.depth = spriteDepth;
		transform.parent.GetComponent<Queue>().Restart();
		queue.EndDragChildPosition();
	}
	void OnClick () 
	{
		GameManger.inter.HidePrompt();
		if (GameManger.gameOver||isMoving)
			return;

		if(queue.type==QueueType.CardsQueue&&id>0&&queue.GetPoker(id-1).isOpen){
			return;
		}
		if(!isOpen){
			if(queue.type==QueueType.CardsQueue){
				isOpen=true;
				queue.Restart();
				GameManger.moveNumber++;
				AudionManger.inter.Play("UI Click Smooth (mono)",false,true);
				if(GameManger.inter.AllPokerOpen){
					AutoCompleteUI.Show();
				}
			}
		}else{
			List<PokerObject> tempList=queue.GetChildPokers(id);
			bool addScore=false;
			if(queue.GetPoker(tempList[0].id-1)!=null){
				if(!queue.GetPoker(tempList[0].id-1).isOpen){
					addScore=true;
				}
			}else addScore=true;
			QueueType fromType=queue.type;
			// AutoSwitch returns the destination pile, or null when none fits; only a found move
			// is counted and scored.
			Queue newQueue=GameManger.AutoSwitch(tempList);
			if(newQueue!=null){
				GameManger.moveNumber++;
				AddScore(tempList,newQueue,addScore,fromType);
				AudionManger.inter.Play("UI Toggle Voice Tripe Note Enable (stereo)");
			}else{
				AudionManger.inter.Play("UI Click Deep (mono)");
			}
		}


	}
	/// <summary>
	/// Score rule: a move from the stock costs 2, a tableau move that uncovers a card or empties
	/// the pile gives 2 per card moved, and a move to the foundation gives 10. fromType is the type
	/// of the pile the cards left, taken before the move sets queue to the target pile.
	/// </summary>
	private void AddScore(List<PokerObject> pokerObjs,Queue targetQueue,bool addScore,QueueType fromType){
		// Example: moving 3 cards onto a BQueue pile while uncovering a card adds 6, the same move
		// without uncovering adds nothing, and any move from CardsQueue subtracts 2.
		if(fromType==QueueType.CardsQueue){
			GameManger.gameScore-=2;
		}else{
			if(targetQueue.type==QueueType.BQueue){
				if(addScore){
					GameManger.gameScore+=pokerObjs.Count*2;
				}
			}else{
				GameManger.gameScore+=10;
			}
		}
	}
}
