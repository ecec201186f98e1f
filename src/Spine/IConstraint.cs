namespace Spine {
	/// <summary>
	/// Interface for implementors of constraint logic.
	/// </summary>
	public interface IConstraint : IUpdatable {
		/// <summary>
		/// The ordinal value indicating at which step of the physics timeline the constraint is updated. Lower order constraints
		/// update first. Once a bone is updated  by a constraint, it can not be changed by another constraint with a higher
		/// order value.
		/// </summary>
		int Order {
			get;
		}
	}
}
