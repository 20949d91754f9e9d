/*
 * Tests the event classes in every arity from zero to four arguments, and the Direction helpers.
 * Handlers append to the shared calls list, which Expect compares and then clears, so each block
 * sees only its own calls. CustomEvent is expected to call subscribers in order and drop one on
 * Unsubscribe. PersistantEvent is expected to keep its last arguments and call a later subscriber
 * with them at once, until Release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts with an empty list.
	/// </summary>
	private readonly List<string> calls = new List<string>();

	private void Expect(params string[] expected) {
		Assert.Equal(expected, calls);
		calls.Clear();
	}

	[Fact]
	public void CustomEventsRunTheirHandlersInOrderUntilUnsubscribed() {
		Action first0 = () => calls.Add("first");
		CustomEvent event0 = new CustomEvent(first0);
		event0.Subscribe(() => calls.Add("second"));
		// A lambda that was never subscribed matches no handler, so this removes nothing and
		// throws nothing.
		event0.Unsubscribe(() => calls.Add("never added"));
		event0.Invoke();
		// Removal needs the same delegate that was subscribed, so first0 is kept in a variable.
		event0.Unsubscribe(first0);
		event0.Invoke();
		Expect("first", "second", "second");

		Action<int> first1 = a => calls.Add("first " + a);
		CustomEvent<int> event1 = new CustomEvent<int>(first1);
		event1.Subscribe(a => calls.Add("second " + a));
		event1.Invoke(1);
		event1.Unsubscribe(first1);
		event1.Invoke(2);
		Expect("first 1", "second 1", "second 2");

		Action<int, string> first2 = (a, b) => calls.Add("first " + a + b);
		CustomEvent<int, string> event2 = new CustomEvent<int, string>(first2);
		event2.Subscribe((a, b) => calls.Add("second " + a + b));
		event2.Invoke(1, "b");
		event2.Unsubscribe(first2);
		event2.Invoke(2, "b");
		Expect("first 1b", "second 1b", "second 2b");

		Action<int, string, char> first3 = (a, b, c) => calls.Add("first " + a + b + c);
		CustomEvent<int, string, char> event3 = new CustomEvent<int, string, char>(first3);
		event3.Subscribe((a, b, c) => calls.Add("second " + a + b + c));
		event3.Invoke(1, "b", 'c');
		event3.Unsubscribe(first3);
		event3.Invoke(2, "b", 'c');
		Expect("first 1bc", "second 1bc", "second 2bc");

		Action<int, string, char, bool> first4 = (a, b, c, d) => calls.Add("first " + a + b + c + d);
		CustomEvent<int, string, char, bool> event4 = new CustomEvent<int, string, char, bool>(first4);
		event4.Subscribe((a, b, c, d) => calls.Add("second " + a + b + c + d));
		event4.Invoke(1, "b", 'c', true);
		event4.Unsubscribe(first4);
		event4.Invoke(2, "b", 'c', true);
		Expect("first 1bcTrue", "second 1bcTrue", "second 2bcTrue");
	}

	// Each arity's event is played the same way: a handler subscribes another during the first Invoke,
	// a late one subscribes after it, and one more after Release.
	[Fact]
	public void PersistantEventsCallLateSubscribersAtOnceUntilReleased() {
		PersistantEvent event0 = new PersistantEvent();
		// The calls.Count guard relies on Expect having cleared the list: only the first Invoke
		// subscribes "during", and that handler neither runs in that Invoke nor at once, first
		// running in the second.
		event0.Subscribe(() => { if(calls.Count == 0) event0.Subscribe(() => calls.Add("during")); });
		event0.Invoke();
		// Runs at once with the first Invoke's arguments, giving the leading "late"; the arity-one
		// block shows it as "late 1".
		event0.Subscribe(() => calls.Add("late"));
		event0.Invoke();
		event0.Release();
		// After Release a new subscriber waits for the next Invoke, so "released" appears once, at
		// the end.
		event0.Subscribe(() => calls.Add("released"));
		event0.Invoke();
		Expect("late", "during", "late", "during", "late", "released");

		PersistantEvent<int> event1 = new PersistantEvent<int>();
		event1.Subscribe(a => { if(calls.Count == 0) event1.Subscribe(b => calls.Add("during " + b)); });
		event1.Invoke(1);
		event1.Subscribe(a => calls.Add("late " + a));
		event1.Invoke(2);
		event1.Release();
		event1.Subscribe(a => calls.Add("released " + a));
		event1.Invoke(3);
		Expect("late 1", "during 2", "late 2", "during 3", "late 3", "released 3");

		PersistantEvent<int, string> event2 = new PersistantEvent<int, string>();
		event2.Subscribe((a, b) => { if(calls.Count == 0) event2.Subscribe((c, d) => calls.Add("during " + c + d)); });
		event2.Invoke(1, "b");
		event2.Subscribe((a, b) => calls.Add("late " + a + b));
		event2.Invoke(2, "b");
		event2.Release();
		event2.Subscribe((a, b) => calls.Add("released " + a + b));
		event2.Invoke(3, "b");
		Expect("late 1b", "during 2b", "late 2b", "during 3b", "late 3b", "released 3b");

		PersistantEvent<int, string, char> event3 = new PersistantEvent<int, string, char>();
		event3.Subscribe((a, b, c) => { if(calls.Count == 0) event3.Subscribe((d, e, f) => calls.Add("during " + d + e + f)); });
		event3.Invoke(1, "b", 'c');
		event3.Subscribe((a, b, c) => calls.Add("late " + a + b + c));
		event3.Invoke(2, "b", 'c');
		event3.Release();
		event3.Subscribe((a, b, c) => calls.Add("released " + a + b + c));
		event3.Invoke(3, "b", 'c');
		Expect("late 1bc", "during 2bc", "late 2bc", "during 3bc", "late 3bc", "released 3bc");

		PersistantEvent<int, string, char, bool> event4 = new PersistantEvent<int, string, char, bool>();
		event4.Subscribe((a, b, c, d) => { if(calls.Count == 0) event4.Subscribe((e, f, g, h) => calls.Add("during " + e + f + g + h)); });
		event4.Invoke(1, "b", 'c', true);
		event4.Subscribe((a, b, c, d) => calls.Add("late " + a + b + c + d));
		event4.Invoke(2, "b", 'c', true);
		event4.Release();
		event4.Subscribe((a, b, c, d) => calls.Add("released " + a + b + c + d));
		event4.Invoke(3, "b", 'c', true);
		Expect("late 1bcTrue", "during 2bcTrue", "late 2bcTrue", "during 3bcTrue", "late 3bcTrue", "released 3bcTrue");
	}

	[Fact]
	public void DirectionsRunClockwiseAndWrapRound() {
		Direction[] all = Directions.All().ToArray();
		Assert.Equal(new[] { Direction.N, Direction.NE, Direction.E, Direction.SE, Direction.S, Direction.SW, Direction.W, Direction.NW }, all);
		// All(false) keeps only N, E, S and W.
		Assert.Equal(new[] { Direction.N, Direction.E, Direction.S, Direction.W }, Directions.All(false));
		Assert.Equal(all.Skip(1).Append(Direction.N), all.Select(d => d.Next()));
		// Skip(7) then Take(7) rotates the list right by one, [NW, N, ..., W], so N's Previous
		// wraps to NW.
		Assert.Equal(all.Skip(7).Concat(all.Take(7)), all.Select(d => d.Previous()));

		Point[] steps = { new Point(0, 1), new Point(1, 1), new Point(1, 0), new Point(1, -1), new Point(0, -1), new Point(-1, -1), new Point(-1, 0), new Point(-1, 1) };
		// N is (0, 1), a step toward +y on the grid, which Point.ToVector3 puts on world +z.
		Assert.Equal(steps, all.Select(d => d.ToPoint()));
		Assert.Equal(steps.Select(p => new Vector2(p.x, p.y)), all.Select(d => d.ToVector2()));
	}
}
