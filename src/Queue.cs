/*
 * One card pile: an ordered list of PokerObjects laid out by QueueType. AQueue piles stack cards
 * at the origin and show only the last two. BQueue piles fan cards downward and turn up the last
 * card. The CardsQueue pile shows up to three open cards at fixed offsets. Callers change the list
 * with SetQueue, Remove and AddRange, then call Restart to reassign each card's index, depth and
 * target; clicking the CardsQueue pile turns its cards back down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Queue:MonoBehaviour{
	private List<PokerObject> pokers=new List<PokerObject>();
	public static float closeDistance=30;
	public static float openDistance=100;
	public QueueType type;
	public int id;
	/// <summary>
	/// Returns a copy, so callers can iterate while this pile's own list changes.
	/// </summary>
	public List<PokerObject> getAllPokers{
		get {
			List<PokerObject> pos=new List<PokerObject>();
			pos.AddRange(pokers);
			return pos;
		}
	}
	public List<PokerObject> getAllOpenPokers{
		get {
			List<PokerObject> pos=new List<PokerObject>();
			foreach(PokerObject p in pokers){
				if(p.isOpen){
					pos.Add(p);
				}
			}
			return pos;
		}
	}
	public PokerObject getFirstOpenPoker{
		get {
			foreach(PokerObject p in pokers){
				if(p.isOpen){
					return p;
				}
			}
			return null;
		}
	}
	public int pokerCount{
		get{
			return pokers.Count;
		}
	}
	public float pokersDistance;
	public bool isHorizontal=true;

	public bool allOpen{
		get {
			foreach(PokerObject p in pokers){
				if(!p.isOpen){
					return false;
				}
			}
			return true;
		}
	}
	public PokerObject lastPoker{
		get{
			if(pokerCount>0){
				return pokers[pokerCount-1];
			}
			return null;
		}
	}
	public Poker lastPokerData{
		get{
			if(pokerCount>0){
				return pokers[pokerCount-1].getData;
			}
			return null;
		}
	}
	public void SetQueue(List<PokerObject> poks){
		for(int i=0;i<poks.Count;i++){
			PokerObject pok=poks[i];
			pok.queue=this;
			pok.id=i;
			pok.transform.localPosition=Vector3.zero;
		}
		pokers.AddRange(poks);
		Restart();
	}
	public void Restart(){
		switch(type){
		case QueueType.AQueue:
			RestartSitu();
			for(int i=0;i<pokers.Count;i++){
				PokerObject pok=pokers[i];
				// Only cards within two of the end stay active; with 5 cards, indexes 3 and 4.
				if(pokers.Count-pok.id<=2){
					pok.gameObject.SetActive(true);
				}else{
					pok.gameObject.SetActive(false);
				}
			}
			break;
		case QueueType.BQueue:
			pokersDistance=0;
			if(pokerCount>0&&!pokers[pokerCount-1].isOpen){
				pokers[pokerCount-1].isOpen=true;
			}
			for(int i=0;i<pokers.Count;i++){
				PokerObject pok=pokers[i];
				pok.transform.parent=this.transform;
				pok.queue=this;
				pok.Init(i);
				if(i==0){
					pok.SetPosition(Vector3.zero);
				}else{
					float d=closeDistance;
					// Gaps are closeDistance unless both neighbours are open, so closed, open,
					// open gives y offsets 0, -30 and -130.
					if(pok.isOpen&&pokers[i-1].isOpen){
						d=openDistance;
					}
					pokersDistance+=d;
					pok.SetPosition(new Vector3(pokers[i-1].targetPosition.x,pokers[i-1].targetPosition.y-d,0));
				}

			}
			break;
		case QueueType.CardsQueue:

			RestartSitu();
			int number=0;//记录循环时已经处理牌的的张数
			for(int i=0;i<pokers.Count;i++){
				PokerObject pok=pokers[i];
				if(pok.isOpen){
					// Open cards get depth count-i+30, so earlier open cards draw on top.
					// Horizontally the first open card goes to x -180, the second to -260 and
					// later ones to -320, with the fourth onward hidden.
					pok.SetDepth(pokers.Count-i+30);
					if(isHorizontal)
						pok.SetPosition(new Vector3(-320,0,0));
					else
						pok.SetPosition(new Vector3(-160,-300,0));
					switch(number){
					case 0:
						if(isHorizontal)
							pok.SetPosition(new Vector3(-180,0,0));
						else
							pok.SetPosition(new Vector3(0,-300,0));
						break;
					case 1:
						if(isHorizontal)
							pok.SetPosition(new Vector3(-260,0,0));
						else
							pok.SetPosition(new Vector3(-80,-300,0));
						break;

					}
					if(number>2){
						pok.gameObject.SetActive(false);
					}else{
						pok.gameObject.SetActive(true);
					}
					
					number++;
				}else{
					// A face-down card is shown only when it is the last card or the next card is
					// open.
					pok.transform.localPosition=Vector3.zero;
					if(i+1<pokers.Count){
						if(!pokers[i+1].isOpen){
							pok.gameObject.SetActive(false);
						}else{
							pok.gameObject.SetActive(true);
						}
					}else{
						pok.gameObject.SetActive(true);
					}

				}
			}
			break;
		}

	}
	private void RestartSitu(){
		for(int i=0;i<pokers.Count;i++){
			PokerObject pok=pokers[i];
			pok.transform.parent=this.transform;
			pok.queue=this;
			pok.SetPosition(Vector3.zero);
			pok.Init(i);
		}
	}
	public void DestroyClear(){
		for(int i=0;i<pokers.Count;i++){
			PokerObject pok=pokers[i];
			if(pok!=null){
				Destroy(pok.gameObject);
			}
		}
		Clear();
	}
	public void Clear(){
		pokers.Clear();
	}
	/// <summary>
	/// 子元素拖拽
	/// </summary>
	public void UpdateChildPosition(int pokerID,int curPokerDepth){
		if(type==QueueType.CardsQueue){
			return;
		}
		// Cards after the dragged one follow it, each sitting below the previous card's current
		// position by openDistance if open, otherwise closeDistance.
		for(int i=pokerID+1;i<pokerCount;i++){
			PokerObject pok=pokers[i];
			float dis=closeDistance;
			if(pok.isOpen){
				dis=openDistance;
			}
			pok.transform.localPosition=new Vector3(pokers[i-1].transform.localPosition.x,pokers[i-1].transform.localPosition.y-dis);
			pok.sprite.depth=curPokerDepth+i;
			pok.isDrag=true;
		}
	}
	public void EndDragChildPosition(){
		for(int i=0;i<pokerCount;i++){
			PokerObject pok=pokers[i];
			pok.isDrag=false;
		}
	}
	public List<PokerObject> GetChildPokers(int pokerID){
		List<PokerObject> childPokers=new List<PokerObject>();
		// A CardsQueue move is always one card; other piles return the card and every card after
		// it.
		if(type==QueueType.CardsQueue){
			childPokers.Add(pokers[pokerID]);
			return childPokers;
		}
		for(int i=pokerID;i<pokerCount;i++){
			childPokers.Add(pokers[i]);
		}
		return childPokers;
	}
	public PokerObject GetPoker(int pokerID){
		if(pokerID>=0&&pokerID<pokers.Count){
			return pokers[pokerID];
		}
		return null;
	}
	public void Remove(List<PokerObject> pokerObjs){
		for(int i=0;i<pokerObjs.Count;i++){
			pokers.Remove(pokerObjs[i]);
		}
	}
	public void AddRange(List<PokerObject> pokerObjs){
		pokers.AddRange(pokerObjs);
	}
	void OnClick () 
	{//用于发牌
		if(type==QueueType.CardsQueue){
			if(pokers.Count>0&&pokers[0].isOpen){
				foreach(PokerObject pok in pokers){
					pok.isOpen=false;
				}
				// Turning every card face down again costs 20 points and happens only when the
				// first card is open.
				GameManger.gameScore-=20;
			}
			Restart();
		}

	}


}
