using UnityEngine;
using System;

namespace Lanvinia {
	/// <summary>
	/// A state plays the clip of its name on its layer's graph's Animation.
	/// </summary>
	public class State {
		public string name;
		public Layer layer;
		public Transition[] transitions;
		
		public bool IsLooping {
			get {
				return layer.graph.animation[name].wrapMode == WrapMode.Loop;
			}
		}
		
		public void ResetTime(float time) {
			layer.graph.animation[name].time = time;
		}
		
		/// <summary>
		/// The first of this state's transitions that can be made to dest, else the layer's
		/// default transition when it can be made, else null.
		/// </summary>
		public Transition GetTransitionTo(State dest) {
			if(transitions != null) {
				foreach(Transition t in transitions) {
					if(t.CanBeMade(dest)) {
						return t;
					}
				}
			}
			Transition d = layer.CreateDefaultTransition(this);
			if(d.CanBeMade(dest)) {
				return d;
			}
			return null;
		}
		
		public void UpdateGraph(float weight) {
			AnimationState clip = layer.graph.animation[name];
			clip.enabled = true;
			clip.weight = weight;
		}
		
		public override string ToString() {
			return "State: " + name;
		}
	}
}
