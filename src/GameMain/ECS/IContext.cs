/*
 * Contract for the container that creates entities from GameObjects, checks and lists them,
 * destroys all of them, and hands out groups selected by a matcher.
 */
using UnityEngine;
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface IContext : ICommonVarMethod
	{
		IEntity CreateEntity(GameObject gameObject);

		bool IsHasEntity(IEntity e);

		IEntity[] GetEntities();

		void DestroyAllEntities();

		IGroup GetGroup(IMatcher matcher);
	}
}
