/*
 * Tests Brain on the stubbed engine, where NewBrain reloads an empty scene so that each test has
 * the scene to itself, and each PlayFrame is one frame. The tests expect the first valid state in
 * brainStates to behave each frame, the order functions to swap entries, and a TimedBrainState to
 * turn valid only late in each timed cycle.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BrainTests {
	public class TestState : BrainState {
		public bool valid = true;
		public int behaved;

		public override bool IsValid() { return valid; }
		public override void Behave() { behaved++; }
	}

	public class TestTimedState : TimedBrainState {
		public override void Behave() { }
	}

	private static Brain NewBrain() {
		Engine.Load(null);
		GameObject obj = new GameObject("Orc");
		Brain brain = obj.AddComponent<Brain>();
		brain.owner = obj;
		return brain;
	}

	[Fact]
	public void TheFirstValidStateBehavesAndWithNoneTheBrainDies() {
		Brain brain = NewBrain();
		TestState first = brain.gameObject.AddComponent<TestState>();
		TestState second = brain.gameObject.AddComponent<TestState>();
		brain.brainStates.AddRange(new BrainState[] { first, second });
		int changes = 0;
		brain.OnBrainStateChanged = () => changes++;

		// Frame one runs first, frame two switches to second, and frame three keeps second without
		// a change, which gives (1, 2, 2).
		Engine.PlayFrame();
		first.valid = false;
		Engine.PlayFrame();
		Engine.PlayFrame();
		Assert.Equal((1, 2, 2), (first.behaved, second.behaved, changes));
		Assert.Same(second, brain.GetCurrentState());
		brain.enabled = false;
		Assert.Null(brain.GetCurrentState());

		brain.enabled = true;
		second.valid = false;
		// The stub's Debug.Log writes to Console, so redirecting Console.Out captures the death
		// message.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Engine.PlayFrame();
		// With no valid state left, the brain died and disabled itself, so this frame skips it and
		// first stays at one Behave.
		first.valid = true;
		Engine.PlayFrame();
		Console.SetOut(console);
		Assert.Equal("Brain of Orc died", log.ToString().Trim());
		Assert.False(brain.enabled);
		Assert.Equal((1, 2, 3), (first.behaved, second.behaved, changes));
	}

	[Fact]
	public void TheOrderFunctionsSwapStatesAndDecideWhichRuns() {
		Brain brain = NewBrain();
		TestState a = brain.gameObject.AddComponent<TestState>();
		TestState b = brain.gameObject.AddComponent<TestState>();
		TestState c = brain.gameObject.AddComponent<TestState>();
		brain.Reset();
		Assert.Equal(new BrainState[] { a, b, c }, brain.brainStates);

		// Moves swap two entries: sending a to the bottom of [a, b, c] trades its place with c's.
		brain.SendToBottom(a);
		Assert.Equal(new BrainState[] { c, b, a }, brain.brainStates);
		brain.SendToTop(a);
		brain.MoveDown(a);
		Assert.Equal(new BrainState[] { b, a, c }, brain.brainStates);
		brain.MoveUp(c);
		Assert.Equal(new BrainState[] { b, c, a }, brain.brainStates);

		Engine.PlayFrame();
		Assert.Equal((0, 1, 0), (a.behaved, b.behaved, c.behaved));
	}

	[Fact]
	public void ATimedStateIsVoidThenValidAtTheEndOfEachCycle() {
		Brain brain = NewBrain();
		TestTimedState timed = brain.gameObject.AddComponent<TestTimedState>();
		timed.minVoidTime = timed.maxVoidTime = 0.5f;
		timed.minValidTime = timed.maxValidTime = 0.25f;
		// The always-valid state behind it keeps the brain alive while the timed state is void.
		brain.brainStates.AddRange(new BrainState[] { timed, brain.gameObject.AddComponent<TestState>() });

		// A cycle of 0.75 s is 48 frames: void while 0.25 s or more remain, then valid; the frame
		// in which the timer runs out starts the next cycle.
		for(int frame = 0; frame < 96; frame++) {
			Engine.PlayFrame();
			Assert.Equal(frame % 48 * Time.deltaTime > 0.5f, brain.GetCurrentState() == timed);
		}
	}
}
