// Stand-in for the plugins' event dispatcher: listeners are added, removed and called for real.
// EventHandlerFunction and DataEventHandlerFunction are declared in src/AndroidManager.cs.
using System;
using System.Collections.Generic;

public class CEvent
{
	public string name;
	public object data;
	public EventDispatcher dispatcher;

	public CEvent(string name, object data, EventDispatcher dispatcher)
	{
		this.name = name;
		this.data = data;
		this.dispatcher = dispatcher;
	}
}

public class EventDispatcher
{
	Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

	public void addEventListener(string name, EventHandlerFunction f) { Add(name, f); }
	public void addEventListener(string name, DataEventHandlerFunction f) { Add(name, f); }

	public void removeEventListener(string name, DataEventHandlerFunction f)
	{
		if (listeners.ContainsKey(name)) listeners[name].Remove(f);
	}

	void Add(string name, Delegate f)
	{
		if (!listeners.ContainsKey(name)) listeners[name] = new List<Delegate>();
		listeners[name].Add(f);
	}

	public void dispatch(string name, object data = null)
	{
		if (!listeners.ContainsKey(name)) return;
		foreach (Delegate f in listeners[name].ToArray())
		{
			if (f is EventHandlerFunction plain) plain();
			else ((DataEventHandlerFunction)f)(new CEvent(name, data, this));
		}
	}
}
