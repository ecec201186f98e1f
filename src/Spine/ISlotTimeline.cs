namespace Spine {
	/// <summary>
	/// Implementers timeline control specific slot properties.
	/// </summary>
	public interface ISlotTimeline {
		/// <summary>
		/// Index of the slot the instance of thie timeline refers to in <see cref="Skeleton.Slots"/>.
		/// </summary>
		int SlotIndex {
			// Getter only; callers cannot change which slot is targeted.
			get;
		}
	}
}
