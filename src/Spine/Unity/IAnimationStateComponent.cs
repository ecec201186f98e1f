/*
 * Contract for components that expose a Spine AnimationState.
 */
using UnityEngine;
using Event = UnityEngine.Event;

namespace Spine.Unity {

	public interface IAnimationStateComponent {
		AnimationState AnimationState { get; }
	}
}
