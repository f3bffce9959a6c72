using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host anew, with what is printed kept for the test to read.</summary>
public abstract class Table : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Table()
	{
		Console.SetOut(output);
		Host.Start(false, 1);
	}

	/// <summary>The engine prints what the game's code throws and plays on; no test may see one.</summary>
	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("Exception:", Printed);
	}

	protected string Printed { get { return output.ToString(); } }

	protected static GameManger Game { get { return GameManger.inter; } }

	/// <summary>Runs the commands and returns what they printed, screens included.</summary>
	protected string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string c in commands) Host.Run(c);
		Console.Out.WriteLine(Host.Screen());
		return output.ToString().Substring(start);
	}

	protected static Queue Pile(string name)
	{
		return Game.aQueue.Concat(Game.bQueue).Append(Game.cardsQueue).First(q => q.name == name);
	}

	protected static string Cards(string pile)
	{
		return string.Join(" ", Pile(pile).getAllPokers.Select(p => (p.isOpen ? "" : "-") + p.name));
	}

	protected static string Suit(string suit, int from, int to)
	{
		int step = from > to ? -1 : 1;
		return string.Join(" ", Enumerable.Range(0, Math.Abs(to - from) + 1).Select(i => suit + ":" + (from + i * step)));
	}

	/// <summary>After a new game, lays the named cards out, "PILE CARD CARD ...", bottom first, with
	/// "-" before a face-down card; the others go face-down under those of restPile.</summary>
	protected void Deal(string restPile, params string[] piles)
	{
		Run("tap NewGame");
		Queue[] queues = Game.aQueue.Concat(Game.bQueue).Append(Game.cardsQueue).ToArray();
		List<PokerObject> rest = queues.SelectMany(q => q.getAllPokers).ToList();
		Dictionary<Queue, List<PokerObject>> laid = queues.ToDictionary(q => q, q => new List<PokerObject>());
		foreach (string spec in piles)
		{
			string[] w = spec.Split(' ');
			foreach (string n in w.Skip(1))
			{
				PokerObject p = rest.First(c => c.name == n.TrimStart('-'));
				p.isOpen = n[0] != '-';
				rest.Remove(p);
				laid[Pile(w[0])].Add(p);
			}
		}
		rest.ForEach(p => p.isOpen = false);
		foreach (PokerObject p in queues.SelectMany(q => q.getAllPokers)) p.gameObject.SetActive(true);
		laid[Pile(restPile)].InsertRange(0, rest);
		foreach (Queue q in queues)
		{
			q.Clear();
			q.SetQueue(laid[q]);
		}
		Host.Frames(1);
	}
}
