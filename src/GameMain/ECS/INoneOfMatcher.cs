using XLua;

namespace GameMain.ECS
{
	/// <summary>
	/// Last step of the AllOf/AnyOf/NoneOf chain: a finished compound matcher, ready for
	/// Context.GetGroup.
	/// </summary>
	[LuaCallCSharp(GenFlag.No)]
	public interface INoneOfMatcher : ICompoundMatcher
	{
	}
}
