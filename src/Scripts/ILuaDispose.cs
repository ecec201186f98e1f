/*
 * Contract for objects that run cleanup through a single OnDispose callback.
 */
namespace Scripts
{
	public interface ILuaDispose
	{
		void OnDispose();
	}
}
