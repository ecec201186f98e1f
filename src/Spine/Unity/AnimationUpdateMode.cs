/*
 * Choices for when a skeleton animation component runs its updates.
 */
namespace Spine.Unity {
	public enum AnimationUpdateMode {
		OnDemand,
		OnDemandManual,
		AnimationTime
	}
}
