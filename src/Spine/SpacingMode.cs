/*
 * How path constraints space bones: by length, fixed, or percentage.
 */
namespace Spine {
	public enum SpacingMode {
		Length, Fixed, Percent
	}
}
