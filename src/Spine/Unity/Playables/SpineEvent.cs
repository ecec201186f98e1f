using UnityEngine;

namespace Spine.Unity.Playables {
	/// <summary>
	/// Callback for animation events.
	/// </summary>
	public delegate void SpineEventDelegate (Event e);
}
