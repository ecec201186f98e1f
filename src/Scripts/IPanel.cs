/*
 * Contract for a UI panel backed by a FairyGUI GObject that can be shown and closed.
 */
using FairyGUI;

namespace Scripts
{
	public interface IPanel
	{
		GObject View { get; }

		void ShowPanel();
		void ClosePanel();
	}
}
