/*
 * Contract for components that give a Skeleton and its SkeletonDataAsset.
 */
using UnityEngine;
using Event = UnityEngine.Event;

namespace Spine.Unity {
	public interface ISkeletonComponent {
		SkeletonDataAsset SkeletonDataAsset { get; }
		Skeleton Skeleton { get; }
	}
}
