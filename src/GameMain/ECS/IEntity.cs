/*
 * Contract for an ECS entity backed by a GameObject. It is reference-counted, holds components
 * that are looked up by type name, and raises events when a component is added or removed and when
 * the entity is released or destroyed.
 */
using System;
using UnityEngine;
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface IEntity
	{
		GameObject GameObject { get; set; }

		string Id { get; set; }

		bool IsEnabled { get; }

		int RefCount { get; }

		event EventHandler<EntityChangedEvtArgs> OnComponentAdded;

		event EventHandler<EntityChangedEvtArgs> OnComponentRemoved;

		event EventHandler<EntityReleasedEvtArgs> OnEntityReleased;

		//当Entity的RefCount为0，事件被触发
		event EventHandler<EntityReleasedEvtArgs> OnEntityDestroy;

		//只有实体的索引和总数被指定，其他都是null;
		//组件内部默认会创建所有IComponent类型对象
		void Initialize(int creationIndex, int totalComponents, IAutoRefCounter arc = null);

		void Load();

		bool IsHasComponent(string comType);

		//indices:组件类型数组;
		//用来判断是否含有参数对应的类型数组列表里面的组件实例；
		bool IsHasComponents(string[] indices);

		bool IsHasAnyComponent(string[] indices);

		/// <summary>
		/// Adding takes a Type or a Unity Component type, while the lookup, check and removal calls
		/// take a string type name.
		/// </summary>
		object AddComponent(Type comType);

		T AddComponent<T>() where T : Component;

		object GetComponent(string comType);

		//comType:IComponent类型名称
		//直接删除IComponent类型对应的IComponent实例，
		//设置对应的跟comtype对应的IComponent键为null；
		void RemoveComponent(string comType);

		void Destory();

		void ClearEvtOnEntityReleased();

		void InternalDestroy();

		void Reactivate();

		/// <summary>
		/// Retain and Release both take an owner object, so an implementation can track who holds
		/// the entity and not only how many hold it. Retain returns the entity so the call can be
		/// chained.
		/// </summary>
		IEntity Retain(object owner);

		void Release(object owner);
	}
}
