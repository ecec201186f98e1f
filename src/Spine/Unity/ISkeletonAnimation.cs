namespace Spine.Unity {
	/// <summary>
	/// Interface for controls capable of animating a skeleton.
	/// </summary>
	public interface ISkeletonAnimation {

		/// <summary>
		/// OnUpdateLocal is called in OnWillRenderObject() when Update Mode is set to OnDemand or Manual, before Bone.UpdateWorldTransform, and Constraints are applied to the AnimationState.
		/// OnUpdateLocal when Update Mode is set to AnimationTime.
		/// Use for modifying the Skeleton coordinates with respect to the source bone transforms.
		/// </summary>
		event UpdateBonesDelegate UpdateLocal;

		/// <summary>
		/// UpdateWorld is called in OnWillRenderObject when Update Mode is set to OnDemand or Manual and after the Bone hierarchy has been updated, before Bone's final world positions are used to render the mesh.
		/// UpdateWorld when Update Mode is set to AnimationTime.
		/// Use for core procedural modifiers.
		/// </summary>
		event UpdateBonesDelegate UpdateWorld;

		/// <summary>
		/// UpdateComplete is the last event in a series of update events.
		/// UpdateComplete is called after the Mesh and UpdateWorld and is used for applying positional or renderer/material changes.
		/// </summary>
		event UpdateBonesDelegate UpdateComplete;

		/// <summary>
		/// The Skeleton this animation controls.
		/// </summary>
		Skeleton Skeleton { get; }
	}

	/// <summary>
	/// Delegate for controlling when the animated positions of the bones are applied to the <see cref="Skeleton"/>.
	/// In order, the Spine components call <see cref="ApplyAnimation"/>, UpdateLocal, UpdateWorldTransform, then UpdateWorld.
	/// </summary>
	public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
}
