/*
 * Typed wrappers around a private multicast Action for zero to four arguments. Each delegate field
 * starts as an empty lambda, so Invoke has something to call even with no subscribers. CustomEvent
 * only forwards subscribe, unsubscribe and invoke. PersistantEvent also remembers that it has
 * fired and with which arguments, so a handler subscribing afterwards is called at once with the
 * latest values until Release clears that flag.
 */
using System;
using UnityEngine;

public class CustomEvent : IObserver {
	private event Action action = () => {};

	public CustomEvent() { }

	public CustomEvent(Action act) {
		// The constructor overload simply subscribes its argument as the first handler.
		action += act;
	}

	public void Subscribe(Action act) {
		// Adding the same handler twice makes it run twice per Invoke.
		action += act;
	}

	public void Unsubscribe(Action act) {
		// Removing a handler that was never added leaves the list unchanged; if it was added
		// twice, one copy is removed.
		action -= act;
	}

	public void Invoke() {
		// Handlers run in subscription order; an exception in one skips the rest.
		action();
	}
}

public class CustomEvent<T1> : IObserver<T1> {
	private event Action<T1> action = arg1 => {};

	public CustomEvent() { }

	public CustomEvent(Action<T1> act) {
		action += act;
	}

	public void Subscribe(Action<T1> act) {
		action += act;
	}

	public void Unsubscribe(Action<T1> act) {
		action -= act;
	}

	public void Invoke(T1 arg1) {
		// The argument goes unchanged to every handler.
		action(arg1);
	}
}

public class CustomEvent<T1, T2> : IObserver<T1, T2> {
	private event Action<T1, T2> action = (arg1, arg2) => {};

	public CustomEvent() { }

	public CustomEvent(Action<T1, T2> act) {
		action += act;
	}

	public void Subscribe(Action<T1, T2> act) {
		action += act;
	}

	public void Unsubscribe(Action<T1, T2> act) {
		action -= act;
	}

	public void Invoke(T1 arg1, T2 arg2) {
		// Both arguments reach every handler in the order given.
		action(arg1, arg2);
	}
}

public class CustomEvent<T1, T2, T3> : IObserver<T1, T2, T3> {
	private event Action<T1, T2, T3> action = (arg1, arg2, arg3) => {};

	public CustomEvent() { }

	public CustomEvent(Action<T1, T2, T3> act) {
		action += act;
	}

	public void Subscribe(Action<T1, T2, T3> act) {
		action += act;
	}

	public void Unsubscribe(Action<T1, T2, T3> act) {
		action -= act;
	}

	public void Invoke(T1 arg1, T2 arg2, T3 arg3) {
		action(arg1, arg2, arg3);
	}
}

public class CustomEvent<T1, T2, T3, T4> : IObserver<T1, T2, T3, T4> {
	private event Action<T1, T2, T3, T4> action = (arg1, arg2, arg3, arg4) => {};

	public CustomEvent() { }

	public CustomEvent(Action<T1, T2, T3, T4> act) {
		action += act;
	}

	public void Subscribe(Action<T1, T2, T3, T4> act) {
		action += act;
	}

	public void Unsubscribe(Action<T1, T2, T3, T4> act) {
		action -= act;
	}

	public void Invoke(T1 arg1, T2 arg2, T3 arg3, T4 arg4) {
		action(arg1, arg2, arg3, arg4);
	}
}

public class PersistantEvent : IObserver {
	private event Action action = () => {};

	/// <summary>
	/// Set only after the handlers of an Invoke have run.
	/// </summary>
	private bool invoked;

	public PersistantEvent() { }

	public PersistantEvent(Action act) {
		action += act;
	}

	public void Subscribe(Action act) {
		if(invoked) {
			// The late handler is called before it is added, so it is not run twice for the same
			// past Invoke.
			act();
		}

		action += act;
	}

	public void Unsubscribe(Action act) {
		action -= act;
	}

	public void Invoke() {
		// The delegate list is fixed when this call starts, and invoked is still false during the
		// first call, so a handler that subscribes from inside the first Invoke is neither reached
		// now nor replayed.
		action();

		invoked = true;
	}

	public void Release() {
		// Only clears the flag; stored arguments stay until the next Invoke overwrites them.
		invoked = false;
	}
}

public class PersistantEvent<T1> : IObserver<T1> {
	private event Action<T1> action = arg1 => {};

	private bool invoked;
	/// <summary>
	/// Kept for replaying to late subscribers.
	/// </summary>
	private T1 arg1;

	public PersistantEvent() { }

	public PersistantEvent(Action<T1> act) {
		action += act;
	}

	public void Subscribe(Action<T1> act) {
		if(invoked) {
			// Replays the arguments of the most recent Invoke, not the first.
			act(arg1);
		}

		action += act;
	}

	public void Unsubscribe(Action<T1> act) {
		action -= act;
	}

	public void Invoke(T1 arg1) {
		// Stored before the handlers run, so a handler that subscribes during this call is
		// replayed these values on later subscriptions.
		this.arg1 = arg1;
		action(arg1);

		invoked = true;
	}

	public void Release() {
		invoked = false;
	}
}

public class PersistantEvent<T1, T2> : IObserver<T1, T2> {
	private event Action<T1, T2> action = (arg1, arg2) => {};

	private bool invoked;
	private T1 arg1;
	private T2 arg2;


	public PersistantEvent() { }

	public PersistantEvent(Action<T1, T2> act) {
		action += act;
	}

	public void Subscribe(Action<T1, T2> act) {
		if(invoked) {
			act(arg1, arg2);
		}

		action += act;
	}

	public void Unsubscribe(Action<T1, T2> act) {
		action -= act;
	}

	public void Invoke(T1 arg1, T2 arg2) {
		// Both values are stored together so a replay never mixes arguments from different calls.
		this.arg1 = arg1;
		this.arg2 = arg2;

		action(arg1, arg2);

		invoked = true;
	}

	public void Release() {
		invoked = false;
	}
}

public class PersistantEvent<T1, T2, T3> : IObserver<T1, T2, T3> {
	private event Action<T1, T2, T3> action = (arg1, arg2, arg3) => {};

	private bool invoked;
	private T1 arg1;
	private T2 arg2;
	private T3 arg3;

	public PersistantEvent() { }

	public PersistantEvent(Action<T1, T2, T3> act) {
		action += act;
	}

	public void Subscribe(Action<T1, T2, T3> act) {
		if(invoked) {
			act(arg1, arg2, arg3);
		}

		action += act;
	}

	public void Unsubscribe(Action<T1, T2, T3> act) {
		action -= act;
	}

	public void Invoke(T1 arg1, T2 arg2, T3 arg3) {
		// Same order as the smaller versions: store, notify, then mark invoked.
		this.arg1 = arg1;
		this.arg2 = arg2;
		this.arg3 = arg3;

		action(arg1, arg2, arg3);

		invoked = true;
	}

	public void Release() {
		invoked = false;
	}
}

public class PersistantEvent<T1, T2, T3, T4> : IObserver<T1, T2, T3, T4> {
	private event Action<T1, T2, T3, T4> action = (arg1, arg2, arg3, arg4) => {};

	private bool invoked;
	private T1 arg1;
	private T2 arg2;
	private T3 arg3;
	private T4 arg4;

	public PersistantEvent() { }

	public PersistantEvent(Action<T1, T2, T3, T4> act) {
		action += act;
	}

	public void Subscribe(Action<T1, T2, T3, T4> act) {
		if(invoked) {
			act(arg1, arg2, arg3, arg4);
		}

		action += act;
	}

	public void Unsubscribe(Action<T1, T2, T3, T4> act) {
		action -= act;
	}

	public void Invoke(T1 arg1, T2 arg2, T3 arg3, T4 arg4) {
		// All four arguments are stored before notifying, for the same reason as the smaller
		// versions.
		this.arg1 = arg1;
		this.arg2 = arg2;
		this.arg3 = arg3;
		this.arg4 = arg4;

		action(arg1, arg2, arg3, arg4);

		invoked = true;
	}

	public void Release() {
		invoked = false;
	}
}
