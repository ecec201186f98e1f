/*
 * A named system that owns one variable container and one method container, both created with the
 * feature's name. Every variable and method member forwards its arguments unchanged to whichever
 * container is currently stored. Variables can be declared, read, read as a typed value with a
 * default, set, removed, and bound to change callbacks. Methods can be declared, attached, looked
 * up, and invoked with or without a typed result.
 */
using System;

namespace GameMain.ECS { 
    /// <summary>
    /// 功能：包括管理器，组件
    /// </summary>
    public class Feature : EcsSystem, IFeature
    {
        private string _Name = String.Empty;
        public string Name
        {
            get
            {
                return _Name;
            }
        }

        private IVariableContainer _VariableContainer = null;
        public IVariableContainer VariableContainer
        {
            get
            {
                return _VariableContainer;
            }
            // A container assigned here takes over all later forwarded calls, replacing the one
            // the constructor made.
            set
            {
                _VariableContainer = value;
            }
        }

        private IMethodContainer _MethodContainer = null;
        public IMethodContainer MethodContainer
        {
            get
            {
                return _MethodContainer;
            }
            set
            {
                _MethodContainer = value;
            }
        }
        public Feature(string featureName)
        {
            _Name = featureName;
            // Sets the inherited Feature member, so this feature refers to itself as its own
            // feature.
            Feature = this;
            _VariableContainer = new VariableContainer(featureName);
            _MethodContainer = new MethodContainer(featureName);
        }

        public IVariable GetVariable(string vId)
        {
            return _VariableContainer.GetVariable(vId);
        }
        public IVariable ModifyVariable(string vId, object value)
        {
            return _VariableContainer.ModifyVariable(vId, value);
        }
        public IVariable DeclareVariable(string vId, object value)
        {
            return _VariableContainer.DeclareVariable(vId, value);
        }
        public IVariable RemoveVariable(string vId)
        {
            return _VariableContainer.RemoveVariable(vId);
        }
        public object GetVariableValue(string vId)
        {
            return _VariableContainer.GetVariableValue(vId);

        }
        public T GetValueT<T>(string vId, T defaultValue)
        {
            return _VariableContainer.GetValueT<T>(vId, defaultValue);
        }
        public void SetValueT<T>(string vId, T value)
        {
            _VariableContainer.SetValueT<T>(vId, value);
        }
        public void Bind(string vId, VariableOnValueChanged value)
        {
            _VariableContainer.Bind(vId, value);
        }
        public void Unbind(string vId, VariableOnValueChanged conn)
        {
            _VariableContainer.Unbind(vId, conn);
        }

        public IMethod DeclareMethod(string mId, MethodHandler m)
        {
            return _MethodContainer.DeclareMethod(mId, m);
        }
        public void UndeclareMethod(string mId, MethodHandler m)
        {
            _MethodContainer.UndeclareMethod(mId, m);
        }
        /// <summary>
        /// Forwards to the container's AttachMethod.
        /// </summary>
        public IMethod AttatchMethod(string mId, MethodHandler m)
        {
            return _MethodContainer.AttachMethod(mId, m);
        }
        public IMethod GetMethod(string mId)
        {
            return _MethodContainer.GetMethod(mId);
        }
        /// <summary>
        /// The generic form goes through CallT to return a typed result; the overload below uses
        /// Call and returns nothing.
        /// </summary>
        public T Invoke<T>(string mId, params object[] arguments)
        {
            return _MethodContainer.CallT<T>(mId, arguments);
        }
        public void Invoke(string mId, params object[] arguments)
        {
            _MethodContainer.Call(mId, arguments);
        }
    }

}
