/*
 * Whether an animation is being mixed in or mixed out.
 */
namespace Spine {
	public enum MixDirection {
		In,
		Out
	}
}
