/*
 * Card data plus snapshots of table layouts. Poker holds a card's id, color type and face-up flag.
 * PokerHistoryItem pairs a card object with a copy of its data. PokerHistory records every card of
 * the given aqueue and bqueue piles, keyed by pile id, plus the single oqueue pile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Poker
{
	public int id;
	public PokerColorType type;
	public bool isOpen;
	public Poker ()
	{}
}
public class PokerHistoryItem{
	public PokerObject pokerObj;
	public Poker data;
	public PokerHistoryItem(PokerObject pok,Poker pokerD){
		pokerObj=pok;
		// Copies the fields into a new Poker so later flips of the live card do not change the
		// stored snapshot.
		Poker po=new Poker();
		po.type=pokerD.type;
		po.isOpen=pokerD.isOpen;
		po.id=pokerD.id;
		data=po;
	}
}
public class PokerHistory{
	public Dictionary<int,List<PokerHistoryItem>> aPokerQueue=new Dictionary<int, List<PokerHistoryItem>>();
	public Dictionary<int,List<PokerHistoryItem>> bPokerQueue=new Dictionary<int, List<PokerHistoryItem>>();
	public List<PokerHistoryItem> oPokerQueue=new List<PokerHistoryItem>();
	public static PokerHistory AddNewPokerHistory(Queue[] aqueue,Queue[] bqueue, Queue oqueue){
		PokerHistory ph=new PokerHistory();
		foreach(Queue aq in aqueue){
			// Dictionary.Add throws if two piles in the same array share an id.
			ph.aPokerQueue.Add(aq.id,new List<PokerHistoryItem>());
			foreach(PokerObject pok in aq.getAllPokers){
				PokerHistoryItem phi=new PokerHistoryItem(pok,pok.getData);
				ph.aPokerQueue[aq.id].Add(phi);
			}
		}
		foreach(Queue bq in bqueue){
			ph.bPokerQueue.Add(bq.id,new List<PokerHistoryItem>());
			foreach(PokerObject pok in bq.getAllPokers){
				PokerHistoryItem phi=new PokerHistoryItem(pok,pok.getData);
				ph.bPokerQueue[bq.id].Add(phi);
			}
		}
		foreach(PokerObject pok in oqueue.getAllPokers){
			PokerHistoryItem phi=new PokerHistoryItem(pok,pok.getData);
			ph.oPokerQueue.Add(phi);
		}
		return ph;
	}

}
