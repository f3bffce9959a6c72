using UnityEngine;

/// <summary>
/// The kind of a pile: a foundation (AQueue), a tableau column (BQueue) or the stock (CardsQueue).
/// </summary>
public enum QueueType
{
	AQueue,
	BQueue,
	CardsQueue
}
