/*
 * Base class for moving a layer from one state to another. Start clears finished, records the
 * destination and rewinds a non-looping destination to time zero. finished is protected and the
 * base never sets it back to true, so IsDone becomes true only through a subclass. CanBeMade first
 * asks the graph's TransitionHandler about every guard. It then accepts any destination when
 * start_destination is null, which ToString shows as "*".
 */
using UnityEngine;
using System;

namespace Lanvinia {
	public abstract class Transition {
		
		public bool WaitTillEnd = false;

		public State Destination
		{
			get
			{
				return destination;
			}
		}

		protected State start_destination
		{
			get
			{
				return _start_destination;
			}
			set
			{
				_start_destination = value;
			}
		}
		
		/// <summary>
		/// finished starts true, so a transition that has never been started reports IsDone.
		/// </summary>
		protected bool finished = true;
		protected State destination;
		private State _start_destination;
		protected string[] guards;
		protected State source;
		
		protected Transition() { }
		
		public virtual void Start(State dest)
		{
			finished = false;
			destination = dest;
			if(destination.IsLooping == false) {
				destination.ResetTime(0.0f);
			}
		}
		
		public virtual void Finish() {
		}
		
		public abstract void UpdateGraph(float remaining_weight);
		
		public virtual bool CanBeMade(State dest) {

			if(guards != null) {
				foreach(String guard in guards) {
					if(source.layer.graph.TransitionHandler != null) {
						if(!source.layer.graph.TransitionHandler.CanTransitionTo(guard, source.name, dest.name))
						{
							return false;
						}
					}
				}
			}
			if(start_destination == null) { 
				return true;
			}
			return dest == start_destination;
		}
		
		public bool IsDone() {
			return finished;
		}
		
		public override string ToString() {
			return String.Format("[Transition: Source={0} Destination={1} Type={2}]", 
				source.name, (start_destination==null)?"*":start_destination.name, this.GetType().ToString());
		}
	}
}
