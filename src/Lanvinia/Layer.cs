using UnityEngine;
using System;

namespace Lanvinia {
	/// <summary>
	/// A layer plays one state at a time and moves to another state only through a transition.
	/// </summary>
	public class Layer {
		public string name; 
		public State[] states;
		public AnimationGraph graph;
		public int priority;
		
		private State _current_state;
		private Transition _current_transition;
		private State _desired_state;
		
		public Layer() {
		}
		
		public Transition CreateDefaultTransition(State source) {
			// The default is a 0.1 crossfade with no fixed destination.
			return new CrossfadeTransition(source, null, 0.1f);
		}
		
		public void Init()
		{
			// Call this before anything else. states needs at least one entry, and the first one
			// is the initial state.
			_current_state = states[0];
			_desired_state = _current_state;
		}
		
		public State GetCurrentState() {
			return _current_state;
		}
		
		public State GetCurrentDestinationState() {
			if(_current_transition != null) {
				return _current_transition.Destination;
			}
			return null;
		}
		
		/// <summary>
		/// The desired state is stored even mid-transition, so it is picked up later. Returns false
		/// when mid-transition, when the name is unknown, or when no transition exists; returns
		/// true if a transition started or the state is already current.
		/// </summary>
		public bool ChangeState(String name) {
			State s = GetStateByName(name);
			if(s != null) {
				_desired_state = s;
			}
			
			// if we are mid-transition, then don't do anything
			if(_current_transition != null) {
				return false;
			}
			
			// verify that the state exists
			if(s == null) {
				Debug.LogError("Could not find the state: " + name.ToString());
				return false;
			}
			
			// if we have a name that doesn't match the current state, then make one
			if(_current_state != s) {
				Transition t = _current_state.GetTransitionTo(s);
				if(t != null)
				{
					_current_transition = t;
					_current_transition.Start(s);
					return true;
				}
				else
				{
					return false;
				}
			}
			
			return true;
		}
		
		public override string ToString() {
			String s = "Layer: " + name + "\n";
			s = s + "States: \n";
			foreach(State state in states) {
				s = s + state.ToString() + "\n";
			}
			return s;
		}

		public void UpdateGraph(float remaining_weight)
		{
			// figure out where we should be, if we are done transitioning
			if(_current_transition != null && _current_transition.IsDone() == true) {
				
				// set the current state to the destination of the transition
				_current_state = _current_transition.Destination;
				
				// finish the transition
				_current_transition = null;
				
			}
			
			if(_current_transition != null) {
				// if we are in a transition, then update the transition with the current weight
				_current_transition.UpdateGraph(remaining_weight);
			} else {
				// if we aren't in a transition, then just update the current state
				_current_state.UpdateGraph(remaining_weight);
				
				// if we aren't in a transition, and our current state isn't looping, then change states
				if(_current_state.IsLooping == false) {
					// A finished non-looping state re-requests the desired state on every update.
					// This is harmless when it already matches.
					ChangeState(_desired_state.name);
				}
			}
		}
		
		public State GetStateByName(String name) {
			foreach(State s in states) {
				// Names match ignoring case, using the current culture.
				if(s.name.Equals(name, StringComparison.CurrentCultureIgnoreCase)) {
					return s;
				}
			}
			return null;
		}
	}
}
