/*
 * Choices for how animation values combine with the setup or current pose.
 */
namespace Spine {
	public enum MixBlend {
		Setup,
		First,
		Replace,
		Add
	}
}
