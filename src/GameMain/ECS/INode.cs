/*
 * Contract for a named node in a tree. It knows its parent and full path, adds children and
 * removes them by node, index or name, and carries one IVariable as its data.
 */
using XLua;

namespace GameMain.ECS
{
	[LuaCallCSharp(GenFlag.No)]
	public interface INode
	{
		string Name { get; }

		string FullPath { get; }

		INode Parent { get; set; }

		int ChildCount { get; }

		INode[] Children { get; }

		void SetLogger(ILogger logger);

		void AddChild(INode node);

		void RemoveChild(INode node);

		void RemoveChild(int index);

		void RemoveChild(string name);

		void RemoveFromParent();

		T GetVariable<T>() where T : IVariable;

		IVariable GetVariable();

		void SetVariable<T>(T data) where T : IVariable;

		void SetVariable(IVariable data);

		bool IsHasChild(string name);

		INode GetChild(int index);

		INode[] GetAllChild();
	}
}
