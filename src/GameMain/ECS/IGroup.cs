using System;
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface IGroup
	{
		/// <summary>
		/// 某个存在于组内的实体被创建的事件，参数：事件类型，对应的实体集合
		/// </summary>
		event EventHandler<GroupChangedEvtArgs> OnEntityAdded;

		/// <summary>
		/// 某个存在于组内的实体被移除的事件，参数：事件类型，对应的实体集合
		/// </summary>
		event EventHandler<GroupChangedEvtArgs> OnEntityRemoved;

		/// <summary>
		/// Uses GroupUpdatedEvtArgs, not the GroupChangedEvtArgs shared by the added and removed
		/// events.
		/// </summary>
		event EventHandler<GroupUpdatedEvtArgs> OnEntityUpdated;

		IEntity[] GetEntities();

		IEntity GetFirstEntity();

		/// <summary>
		/// 手动添加某个实体到组内
		/// </summary>
		/// <param name="e">E.</param>
		//调用InternalDestroy时需要先调用HandleEntitySilently;
		//例如：在Cleanup函数里面调用了特定的entity.Destroy(),但是此时entity并未清理干净;
		//然后会调用entity.InternalDestroy(),此时entity.Destory()触发OnEntityRemoved事件会被group.HandleEntity(entity, comType, component)监听到，导致entity从group中移除；
		//而此时entity依然存在于caontext的列表里面，因为引用计数还未清零，导致Cleanup函数在下一次Execute被调用时，Cleanup函数依然被调用一次
		void HandleEntitySilently(IEntity e);

		/// <summary>
		/// entity或者它的组件发生改变，判断是否满足匹配条件，如果是加入实体到组内的列表
		/// </summary>
		/// <param name="e">E.</param>
		/// <param name="comType">Comtype.</param>
		/// <param name="component">Component.</param>
		void HandleEntity(IEntity e, string comType, IComponent component);

		/// <summary>
		/// Gets both previous and new component, so a replacement arrives as one change carrying
		/// both.
		/// </summary>
		void UpdateEntity(IEntity e, string comType, IComponent previousComponent, IComponent newComponent);
	}
}
