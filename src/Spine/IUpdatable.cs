namespace Spine {
	/// <summary>
	/// Implementers can be updated during the physics step.
	/// </summary>
	public interface IUpdatable {
		/// <summary>
		/// Applies the constraint to the constrained bones.
		/// </summary>
		void Update();
	}
}
