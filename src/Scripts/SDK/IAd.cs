/*
 * Contract for loading, showing, cleaning and checking readiness of ads by placement id.
 */
using XLua;

namespace Scripts.SDK
{
	interface IAd
	{
		void load(string placementId);
		void show(string placementId, string showingScenario = null);
		void clean(string placementId);
		bool isAdReady(string placementId);
	}
}
