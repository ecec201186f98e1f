/*
 * Contracts for ECS systems. Each system belongs to a feature and gets the context through
 * InitContext, then takes on roles for initialization, per-tick execution, cleanup and teardown. A
 * reactive system is an executing system that can also be activated, deactivated and cleared.
 */
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface ISystem
	{
		IFeature Feature { get; set; }

		void InitContext(IContext context); //初始化环境，让系统执行者拥有对环境软件等的操作权
	}

	[LuaCallCSharp(GenFlag.No)]
	public interface IInitializeSystem : ISystem
	{
		void Initialize();
	}

	[LuaCallCSharp(GenFlag.No)]
	public interface IExecuteSystem : ISystem
	{
		void Execute();
	}

	[LuaCallCSharp(GenFlag.No)]
	public interface ICleanupSystem : ISystem
	{
		void Cleanup();
	}

	[LuaCallCSharp(GenFlag.No)]
	public interface ITearDownSystem : ISystem
	{
		void TearDown();
	}

	[LuaCallCSharp(GenFlag.No)]
	public interface IReactiveSystem : IExecuteSystem, ISystem
	{
		void Activate();

		void Deactivate();

		void Clear();
	}
}
