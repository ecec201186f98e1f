/*
 * Contract for a feature that owns a variable container and a method container and offers
 * shortcuts over both. Variables are declared, read, modified, removed and bound by id, and
 * methods are declared, attached and invoked by id.
 */
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface IFeature
	{
		IVariableContainer VariableContainer { get; set; }

		IMethodContainer MethodContainer { get; set; }

		IVariable GetVariable(string vId);

		//方便快捷地使用变量
		IVariable ModifyVariable(string vId, object value);

		//通过varName声明变量;
		IVariable DeclareVariable(string vId, object value);

		//通过varName删除变量;
		IVariable RemoveVariable(string vId);

		object GetVariableValue(string vId);

		T GetValueT<T>(string vId, T defaultValue);

		void SetValueT<T>(string vId, T value);

		void Bind(string vId, VariableOnValueChanged value);

		void Unbind(string vId, VariableOnValueChanged conn);

		IMethod DeclareMethod(string mId, MethodHandler m);

		void UndeclareMethod(string mId, MethodHandler m);

		IMethod AttatchMethod(string mId, MethodHandler m);

		IMethod GetMethod(string mId);

		/// <summary>
		/// Invoke has a generic form that returns T and a void form for calls whose result is not
		/// needed.
		/// </summary>
		T Invoke<T>(string mId, params object[] arguments);

		void Invoke(string mId, params object[] arguments);
	}
}
