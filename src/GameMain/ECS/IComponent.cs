/*
 * Contract for a user-defined ECS component that carries shared variables and methods, can be
 * written to and read from local storage, receives its owning entity through Initialize and has a
 * separate Load step.
 */
using XLua;

namespace GameMain.ECS
{
	//类比Unity的Component;GameObject
	//Component:MonoBehaviour、SpriteRender、Transform、BoxCollider2D、Animator......
	//IComponent:CharacterAttrComponent
	//框架使用者定义Component
	//IComponent通常跟Event结合使用;
	//IComponent提供静态变量库和静态方法库的声明和使用
	[LuaCallCSharp(GenFlag.No)]
	public interface IComponent : ICommonVarMethod, IStorage
	{
		string Name { get; }

		void Initialize(IEntity entity);

		void Load();
	}
}
