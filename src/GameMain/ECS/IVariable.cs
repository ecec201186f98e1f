/*
 * Contracts for the dynamically typed variable system. An IVariable holds one untyped value behind
 * typed accessors and supports arithmetic, change listeners and opt-in local storage. An
 * IVariableContainer keys variables by id within a module and can merge another container into
 * itself. Listeners get the id with the old and new values.
 */
using System.Collections.Generic;
using XLua;

namespace GameMain.ECS
{
	//  参考Lua 热更 Lua 的优势之一是其可以重载、动态执行，同时还是一种动态类型语言，有理由认为，把变量系统纳入到Lua热更新里面
	//  变量可以dynamic类型，作用广泛，不影响其他变量声明类型
	[LuaCallCSharp(GenFlag.No)]
	public interface IVariable : System.IEquatable<IVariable>
	{
		string Id { get; }

		object Value { get; set; }

		int Int { get; set; }

		float Float { get; set; }

		double Double { get; set; }

		bool Bool { get; set; }

		string String { get; set; }

		object Object { get; set; }

		//变量是否要进行本地存储
		bool IsStorage { get; }

		IVariableContainer Owner { get; }

		/// <summary>
		/// The arithmetic, setter, storage and binding methods all return IVariable, so calls can
		/// be chained on one variable.
		/// </summary>
		IVariable Add(object value);

		IVariable Subtract(object value);

		IVariable Multiply(object value);

		IVariable Divide(object value);

		IVariable SetValueSliently(object value);

		IVariable Storage();

		IVariable Nonstorage();

		IVariable WriteToLocalStorage();

		IVariable ReadFromLocalStorage();

		IVariable DeleteFromLocalStorage();

		IVariable Bind(VariableOnValueChanged conn);

		IVariable Unbind(VariableOnValueChanged conn);

		IVariable UnbindAll();

		//Clear
		IVariable Reset();
	}

	[LuaCallCSharp(GenFlag.No)]
	public interface IVariableContainer : IStorage
	{
		string Module { get; }

		/// <summary>
		/// Dict exposes the id-to-variable map itself, so callers can enumerate it directly.
		/// </summary>
		Dictionary<string, IVariable> Dict { get; }

		//将container内容合并到当前Container
		IVariableContainer Combine(IVariableContainer container);

		bool IsHasVariable(string vId);

		IVariable GetVariable(string vId);

		IVariable ModifyVariable(string vId, object value);

		IVariable DeclareVariable(string vId, object value);

		IVariable RemoveVariable(string vId);

		//vId(string):Variable Id
		object GetVariableValue(string vId);

		//vId(string):Variable Id
		T GetValueT<T>(string vId, T defaultValue);

		//vId(string):Variable Id
		object GetValue(string vId, object defaultValue);

		//vId(string):Variable Id
		void SetValueT<T>(string vId, T value);

		//vId(string):Variable Id
		//value:事件句柄
		void Bind(string vId, VariableOnValueChanged value);

		//vId:属性名
		//evt:事件句柄
		void Unbind(string vId, VariableOnValueChanged conn);

		void Destroy();
	}

	[LuaCallCSharp(GenFlag.No)]
	public delegate void VariableOnValueChanged(string vId, object oldValue, object newValue);

	/// <summary>
	/// Every method registered by id must fit this shape: arguments arrive as one object array and
	/// the result comes back as object.
	/// </summary>
	[LuaCallCSharp(GenFlag.No)]
	public delegate object MethodHandler(params object[] arguments);
}
