/*
 * Bit flags; OnlyTranslation 7 equals NoRotationOrReflection 1, NoScale 2 and 4 combined.
 */
namespace Spine {
	[System.Flags]
	public enum TransformMode {
		Normal = 0,
		OnlyTranslation = 7,
		NoRotationOrReflection = 1,
		NoScale = 2,
		NoScaleOrReflection = 6
	}
}
