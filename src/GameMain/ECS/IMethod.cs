using System.Collections.Generic;
using XLua;

namespace GameMain.ECS
{
	//注意：lua不允许存在两个同名方法签名，所以如果把重载函数打包成一个Lua接口，切记不要存在同名函数
	//例如：同时声明：
	//void Attack ();
	//void Attack (GameObject);
	//方法参数可以有多个，但是不能为同名方法签名;
	[LuaCallCSharp(GenFlag.No)]
	public interface IMethod
	{
		/// <summary>
		/// MethodHandler is a delegate, so Handler may hold several; invoking that chain returns
		/// only the last handler's result.
		/// </summary>
		MethodHandler Handler { get; set; }

		void ClearAllHanlder();
	}

	[LuaCallCSharp(GenFlag.No)]
	public interface IMethodContainer
	{
		string Module { get; }

		/// <summary>
		/// Keyed by mId.
		/// </summary>
		Dictionary<string, IMethod> Dict { get; }

		/// <summary>
		/// Combine returns an IMethodContainer, so calls can chain.
		/// </summary>
		IMethodContainer Combine(IMethodContainer container);

		//mId:方法ID
		//m:方法句柄
		IMethod DeclareMethod(string mId, MethodHandler m);

		//mId:方法ID
		//m:方法句柄
		void UndeclareMethod(string mId, MethodHandler m);

		//mId:方法ID
		//m:方法句柄
		IMethod AttachMethod(string mId, MethodHandler m);

		//mId:方法ID
		//m:方法句柄
		IMethod GetMethod(string mId);

		//mId(strint):方法ID
		//arguments:传入参数
		T CallT<T>(string mId, params object[] arguments);

		//mId(strint):方法ID
		//arguments:传入参数
		object Call(string mId, params object[] arguments);
	}
}
