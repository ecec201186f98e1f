/*
 * Contract for objects that expose their ISkeletonComponent.
 */
namespace Spine.Unity {
	public interface IHasSkeletonComponent {
		ISkeletonComponent SkeletonComponent { get; }
	}
}
