using UnityEngine;
using System;

namespace Lanvinia {
	/// <summary>
	/// Moves the weight from the source state to the destination state over duration seconds.
	/// A null destination accepts any.
	/// </summary>
	public class CrossfadeTransition : Transition {
		public float duration;
		private float _elapsed;
		
		public CrossfadeTransition(State source, State destination, float duration, params string[] guards) {
			this.source = source;
			this.start_destination = destination;
			this.duration = duration;
			this.guards = guards;
		}
		
		public override void Start(State dest) {
			base.Start(dest);
			_elapsed = 0.0f;
		}
		
		public override void UpdateGraph(float remaining_weight) {
			_elapsed += Time.deltaTime;
			float t = Math.Min(1.0f, _elapsed / duration);
			source.UpdateGraph(remaining_weight * (1.0f - t));
			destination.UpdateGraph(remaining_weight * t);
			if(t >= 1.0f) {
				finished = true;
			}
		}
	}
}
