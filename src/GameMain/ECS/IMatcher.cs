using XLua;

namespace GameMain.ECS
{
	/// <summary>
	/// None is 0, so a default GroupEventType value means no event.
	/// </summary>
	public enum GroupEventType
	{
		/// <summary>
		/// notifyOnlyWhenEntityEnabled默认等于ture，那么OnEntityAdded事件在没Destroy时不会被调用多次
		/// </summary>
		None,

		/// <summary>
		/// Triggers after an entity was added to a group.
		/// </summary>
		OnEntityAdded,

		/// <summary>
		/// Triggers after an entity was removed from a group.
		/// </summary>
		OnEntityRemoved,

		/// <summary>
		/// No doc of its own; IGroup's matching event carries GroupUpdatedEvtArgs rather than
		/// GroupChangedEvtArgs.
		/// </summary>
		OnEntityUpdated
	}

	/// <summary>
	/// A IMatcher represents a filter to select all entity which have
	/// the specified components or contain matchers depends on concrete IMatcher
	/// </summary>
	[LuaCallCSharp(GenFlag.No)]
	public interface IMatcher
	{
		/// <summary>
		/// 种类的唯一标识符
		/// </summary>
		/// <value>The identifier.</value>
		int Id { get; set; }

		/// <summary>
		/// 筛选条件对应的Entity组件类型名称;
		/// IMatcher对象获取类型名称的方式为：IMatcher.Indices;
		/// 对应的，每个entity对象的IComponent字典属性数据可以通过IEntity对象的方法Entity.HasComponent和Entity.GetComponent判断和获取
		/// </summary>
		/// <value>The indexes.</value>
		string[] Indices { get; set; }

		/// <summary>
		/// 匹配某个Entity是否符合筛选条件
		/// </summary>
		/// <returns><c>true</c>, if matches was matchesed, <c>false</c> otherwise.</returns>
		/// <param name="entity">Entity.</param>
		bool Matches(IEntity entity);
	}

	/// <summary>
	/// Return types fix the chain order: AnyOf yields IAnyOfMatcher, whose NoneOf yields
	/// INoneOfMatcher.
	/// </summary>
	[LuaCallCSharp(GenFlag.No)]
	public interface IAllOfMatcher : IAnyOfMatcher
	{
		/// <summary>
		/// 继续匹配含有特定字符串名字对应类型的组件；
		/// 可以同时包含这些个组件
		/// </summary>
		/// <returns>The of.</returns>
		/// <param name="indices">Indices.</param>
		IAnyOfMatcher AnyOf(params string[] indices);

		/// <summary>
		/// 继续匹配含包含特定Matcher类型的组件；
		/// 可以同时包含这些个组件
		/// </summary>
		/// <returns>The of.</returns>
		/// <param name="indices">Indices.</param>
		IAnyOfMatcher AnyOf(params IMatcher[] matchers);
	}

	/// <summary>
	/// Inherits INoneOfMatcher, so the chain may stop here without calling NoneOf.
	/// </summary>
	[LuaCallCSharp(GenFlag.No)]
	public interface IAnyOfMatcher : INoneOfMatcher
	{
		/// <summary>
		/// 继续匹配不含特定字符串名字对应类型的组件；
		/// 同时不会包含这些个组件
		/// </summary>
		/// <returns>The of.</returns>
		/// <param name="indeces">Indeces.</param>
		INoneOfMatcher NoneOf(params string[] indeces);

		/// <summary>
		/// 继续匹配不含特定Matcher类型的组件；
		/// 同时不会包含这些个组件
		/// </summary>
		/// <returns>The of.</returns>
		/// <param name="indeces">Indeces.</param>
		INoneOfMatcher NoneOf(params IMatcher[] matchers);
	}

	/// <summary>
	/// Retain and Release take the owner, so each holder identifies itself; Count is read-only.
	/// </summary>
	[LuaCallCSharp(GenFlag.No)]
	public interface IAutoRefCounter
	{
		int Count { get; }

		void Retain(object owner);

		void Release(object owner);
	}

	/// <summary>
	/// The existence test and the handling are separate calls taking the same two entities.
	/// </summary>
	[LuaCallCSharp(GenFlag.No)]
	public interface ICollisionHandler
	{
		bool CollisionExists(IEntity e1, IEntity e2);

		void HandleCollision(IEntity a, IEntity b);
	}

	//通用变量承载器帮助函数库
	//提供变量存取，绑定解绑，变量函数
	public interface ICommonVarMethod
	{
		//mId:方法ID
		//m:方法句柄
		IMethod DeclareMethod(string mId, MethodHandler m);

		//mId:方法ID
		IMethod GetMethod(string mId);

		//mId:方法ID
		//m:方法句柄
		void UndeclareMehtod(string mId, MethodHandler m);

		//mId:方法ID
		//m:方法句柄
		IMethod AttachMethod(string mId, MethodHandler m);

		//mId(strint):方法ID
		//arguments:传入参数
		T CallT<T>(string mId, params object[] arguments);

		//mId(strint):方法ID
		//arguments:传入参数
		object Call(string mId, params object[] arguments);

		/// <summary>
		/// Answers by vId alone, with no default, unlike GetPropertyValue and GetValueT.
		/// </summary>
		bool IsHasProperty(string vId);

		//vId(string):Variable Id
		IVariable AP(string vId, object value);

		//vId(string):Variable Id
		IVariable AttatchP(string vId, object value);

		//vId(string):Variable Id
		IVariable SP(string vId, object value);

		//vId(string):Variable Id
		IVariable GP(string vId);

		//vId(string):Variable Id
		object GetPropertyValue(string vId, object defaultValue);

		//vId(string):Variable Id
		T GetValueT<T>(string vId, T defaultValue);

		//vId(string):Variable Id
		object GetValue(string vId, object defaultValue);

		//vId(string):Variable Id
		void SetPropertyValue<T>(string vId, T value);

		//vId(string):Variable Id
		void SetValueT<T>(string vId, T value);

		//vId(string):Variable Id
		//evt:事件句柄
		void BindProperty(string vId, VariableOnValueChanged evt);

		//vId:属性名
		//evt:事件句柄
		void UnbindProperty(string vId, VariableOnValueChanged evt);
	}

	[LuaCallCSharp(GenFlag.No)]
	public interface ICompoundMatcher : IMatcher
	{
		/// <summary>
		/// One array per chain step: AllOf, AnyOf and NoneOf indices.
		/// </summary>
		string[] AllOfIndices { get; set; }

		string[] AnyOfIndices { get; set; }

		string[] NoneOfIndices { get; set; }
	}

	[LuaCallCSharp(GenFlag.No)]
	public interface IStorage
	{
		/// <summary>
		/// 写Local Storge
		/// </summary>
		void WriteToLocalStorage();

		/// <summary>
		/// Counterpart of WriteToLocalStorage.
		/// </summary>
		void ReadFromLocalStorage();
	}
}
