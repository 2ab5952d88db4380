using UnityEngine;

namespace Lanvinia {
	/// <summary>
	/// Decides whether a guarded transition may be made.
	/// </summary>
	public interface ITransitionHandler {
		bool CanTransitionTo(string guard, string source, string destination);
	}
	
	/// <summary>
	/// The Animation that the layers' states play, and the handler the caller hands in (may be null).
	/// </summary>
	public class AnimationGraph {
		public ITransitionHandler TransitionHandler;
		public Animation animation;
	}
}
