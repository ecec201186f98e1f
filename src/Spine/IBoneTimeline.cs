namespace Spine {
	/// <summary>
	/// Implementers timeline control specific bone properties.
	/// </summary>
	public interface IBoneTimeline {
		/// <summary>
		/// Index of the bone the instance of thie timeline refers to in <see cref="Skeleton.Bones"/>.
		/// </summary>
		int BoneIndex {
			// Getter only; callers cannot change which bone is targeted.
			get;
		}
	}
}
