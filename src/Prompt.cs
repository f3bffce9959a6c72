/*
 * Hint display. AddPrompt creates a child object under the source pile and attaches a Prompt. That
 * Prompt either flashes the CardsQueue highlight or animates sprite copies of the suggested cards
 * from their pile to the target pile. Update restarts the tween each time it ends until Hide turns
 * the hint off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class Prompt:MonoBehaviour{
	public PokerObject currerPoker;
	public Queue targetQueue;
	public Vector3 curPosition;
	public TweenColor lightFlash;
	private bool isLight;
	public TweenPosition promptParent;
	private List<UISprite> movePoker=new List<UISprite>();
	public static TweenPosition AddPrompt(List<PokerObject> pokers,Queue targetQ){
		TweenPosition tp=NGUITools.AddChild<TweenPosition>(pokers[0].queue.gameObject);
		tp.gameObject.AddComponent<Prompt>();
		Prompt prompt=tp.GetComponent<Prompt>();
		prompt.promptParent=tp;
		prompt.lightFlash=GameManger.inter.cardsQueue.GetComponentInChildren<TweenColor>(true);
		prompt.SetPrompt(pokers,targetQ);
		return tp;
	}
	public void SetPrompt(List<PokerObject> pokers,Queue targetQ ){
		if(pokers[0].queue.type==QueueType.CardsQueue){
			// A face-down CardsQueue card, or an open one that is not the pile's first open card,
			// is shown by flashing the pile instead, and Update then stays idle.
			if(!pokers[0].isOpen||(pokers[0].isOpen&&(pokers[0]!=pokers[0].queue.getFirstOpenPoker))){
				lightFlash.gameObject.SetActive(true);
				lightFlash.ResetToPlay();
				isLight=true;
				return;
			}
		}
		isLight=false;
		transform.parent=pokers[0].queue.transform;
		gameObject.SetActive(true);
		currerPoker=pokers[0];
		targetQueue=targetQ;

		if(promptParent==null){
			promptParent=GetComponent<TweenPosition>();
		}


		transform.localPosition=currerPoker.transform.localPosition;
		SetPosition(currerPoker,targetQueue);
		GameObject pokPrefab=Resources.Load("PromptPoker") as GameObject;
		// Sprite copies are pooled in movePoker: existing ones are reactivated and only extra ones
		// are instantiated, so repeated hints reuse objects.
		for(int i=0;i<pokers.Count;i++){
			GameObject pokInstance=null;
			if(i<movePoker.Count){
				pokInstance=movePoker[i].gameObject;
				pokInstance.SetActive(true);
			}else{
				pokInstance=NGUITools.AddChild(gameObject,pokPrefab);
				movePoker.Add(pokInstance.GetComponent<UISprite>());
			}




			UISprite sprite=pokInstance.GetComponent<UISprite>();
			sprite.spriteName=pokers[i].getData.type.ToString()+"_"+pokers[i].getData.id;
			sprite.depth=200+i;
			// Copies are stacked openDistance apart, so the third sits at y -200.
			pokInstance.transform.localPosition=new Vector3(0,-i*Queue.openDistance,0);
		}
	}
	private void SetPosition(PokerObject curPoker,Queue targetQ){
		Vector3 tPos=Vector3.zero;
		// The tween ends one openDistance below the target's last card, or at the pile origin when
		// that pile is empty or an AQueue. The point is then converted from target-pile space to
		// source-pile space.
		if(targetQ.lastPoker!=null&&targetQ.type!=QueueType.AQueue){
			tPos=new Vector3(0,targetQ.lastPoker.transform.localPosition.y-Queue.openDistance,0);
		}
		if(promptParent!=null&&curPoker!=null){
			curPosition=curPoker.transform.localPosition;
			
			promptParent.from=curPoker.transform.localPosition;
			transform.localPosition=promptParent.from;
			tPos=targetQ.transform.TransformPoint(tPos);
			tPos=curPoker.queue.transform.InverseTransformPoint(tPos);
			promptParent.to=tPos;

		}
	}
	void Update(){
		if(!isLight){
		if(!promptParent.enabled){
			SetPosition(currerPoker,targetQueue);
			promptParent.ResetToPlay();
		}
		}
	}
	public void Hide(){
		for(int i=0;i<movePoker.Count;i++){
			movePoker[i].gameObject.SetActive(false);
		}
		gameObject.SetActive(false);
		lightFlash.gameObject.SetActive(false);
	}

}
