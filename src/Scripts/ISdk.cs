/*
 * Contract exposing a single Test call, marked for Lua access.
 */
using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts
{
	[LuaCallCSharp(GenFlag.No)]
	public interface ISdk
	{
		void Test();

	}
}
