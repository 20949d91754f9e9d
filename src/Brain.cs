/*
 * Each frame, runs the first BrainState in the ordered brainStates list whose IsValid returns
 * true; list position alone sets priority, so the order helpers rearrange that list by swapping
 * two entries. When no state is valid the brain logs and disables itself. OnBrainStateChanged
 * fires after any frame whose chosen state differs from the previous frame's. TimedBrainState
 * makes validity follow a random timer, which is redrawn whenever it tests false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class Brain : MonoBehaviour {
	public GameObject owner;
	public List<BrainState> brainStates;

	private BrainState currentState;
	private BrainState previousState;
	
	public Action OnBrainStateChanged;

	private void Update() {
		// Where is lazy, so IsValid is only called on entries up to the first valid one; states
		// further down are not queried that frame.
		currentState = brainStates.Where(bs => bs.IsValid()).FirstOrDefault();
		if(currentState == null) {
			Debug.Log("Brain of " + owner.name + " died");
			// The change check below still runs this frame, so subscribers see the switch to null
			// before the brain stops updating.
			this.enabled = false;
		} else {
			currentState.Behave();
		}

		// previousState starts null, so the first frame that finds a valid state also counts as a
		// change.
		if(OnBrainStateChanged != null && previousState != currentState) {
			OnBrainStateChanged();
		}

		previousState = currentState;
	}

	private void OnDisable() {
		currentState = null;
	}

	public BrainState GetCurrentState() {
		return currentState;
	}

	// Order functions
	
	public void Reset() {
		// Refills the list from every BrainState component on this GameObject, in component order.
		brainStates.Clear();
		brainStates.AddRange(GetComponents<BrainState>());
	}

	public void SendToBottom(BrainState brainState) {
		// Swaps rather than shifts: with [A,B,C,D], SendToTop(C) gives [C,B,A,D]. A state not in
		// the list has index -1, and Swap then throws.
		Swap(brainStates.IndexOf(brainState), brainStates.Count - 1);
	}

	public void SendToTop(BrainState brainState) {
		Swap(brainStates.IndexOf(brainState), 0);
	}

	public void MoveDown(BrainState brainState) {
		int index = brainStates.IndexOf(brainState);
		// The caller must not move the last entry down or the first entry up, since the
		// neighbouring index would be out of range.
		Swap(index, index + 1);
	}

	public void MoveUp(BrainState brainState) {
		int index = brainStates.IndexOf(brainState);
		Swap(index, index - 1);
	}

	private void Swap(int indexA, int indexB) {
		BrainState tmp = brainStates[indexA];
		brainStates[indexA] = brainStates[indexB];
		brainStates[indexB] = tmp;
	}
}

public abstract class BrainState : MonoBehaviour {
	public abstract bool IsValid();
	public abstract void Behave();

	private Brain _brain;

	/// <summary>
	/// Looked up once on first use, so the Brain must sit on the same GameObject as the state.
	/// </summary>
	protected Brain brain {
		get {
			if(_brain == null) {
				_brain = GetComponent<Brain>();
			}
			return _brain;
		}
	}
}

public abstract class TimedBrainState : BrainState {
	private Timer timer;
	private float validTime;

	public float minVoidTime = 3;
	public float maxVoidTime = -1;
	public float minValidTime = 3;
	public float maxValidTime = -1;

	public override bool IsValid() {
		if(!timer) {
			ResetTimer();
		}

		// With validTime 4 and a 7-second timer, remaining values from 7 down to 4 count as void
		// and anything under 4 as valid.
		if(timer.remaining >= validTime) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Negative values are written back into the public fields, so the -1 defaults are replaced on
	/// first use: min 3 and max -1 become a fixed range 3..3, giving validTime 3 and a 6-second
	/// timer.
	/// </summary>
	private void ResetTimer() {
		// Initialization of variables
		if(minVoidTime < 0) {
			minVoidTime = 3;
		}

		if(minValidTime < 0) {
			minValidTime = 3;
		}

		if(maxVoidTime < 0) {
			maxVoidTime = minVoidTime;
		}

		if(maxValidTime < 0) {
			maxValidTime = minValidTime;
		}

		// set new timer
		validTime = UnityEngine.Random.Range(minValidTime, maxValidTime);
		timer = new Timer(validTime + UnityEngine.Random.Range(minVoidTime, maxVoidTime));
	}
}
