/*
 * Keeps a container's variables by id, and its module name prefixes every stored file name.
 * Declare creates a variable without changing an existing one, while Modify sets an existing one
 * and raises its handlers. Reads return a default when an id is missing or its value is null. Bulk
 * read and write pass through every variable; only variables marked for storage load stored data.
 */
using System.Collections.Generic;
using UnityEngine.Assertions;

namespace GameMain.ECS
{
    public class VariableContainer : IVariableContainer, IStorage
    {
        Dictionary<string, IVariable> _DictVairable = new Dictionary<string, IVariable>();

        public Dictionary<string, IVariable> Dict
        {
            get
            {
                return _DictVairable;
            }
        }

        string _ModuleName = string.Empty;

        public string Module
        {
            get
            {
                return _ModuleName;
            }
        }

        public VariableContainer(string moduleName)
        {
            _ModuleName = moduleName;
        }

        /// <summary>
        /// Only ids that are missing here are added, and the variables are shared, not copied.
        /// Their Owner is still the other container, so their file names keep the other module
        /// name.
        /// </summary>
        public IVariableContainer Combine(IVariableContainer container)
        {
            if (container.Dict == null) return null;

            foreach (var item in container.Dict)
            {
                if (!Dict.ContainsKey(item.Key))
                {
                    Dict.Add(item.Key, item.Value);
                }
            }

            return this;
        }

        public bool IsHasVariable(string vId)
        {
            return _DictVairable.ContainsKey(vId);
        }

        public IVariable GetVariable(string vId)
        {
            IVariable variable = null;

            if (_DictVairable.TryGetValue(vId, out variable))
            {
                return variable;
            }

            return null;
        }

        /// <summary>
        /// An existing variable is set through Value, which raises handlers and may persist the
        /// value. A missing one is created with this value and raises nothing.
        /// </summary>
        public IVariable ModifyVariable(string vId, object value)
        {
            IVariable v = GetVariable(vId);

            if (v != null)
            {
                _DictVairable[vId].Value = value;
                return v;
            }

            var variable = new Variable(this, vId, value);
            _DictVairable[vId] = variable;

            return variable;
        }

        /// <summary>
        /// For an id that already exists, this warns and returns the existing variable without
        /// applying the new value, unlike ModifyVariable.
        /// </summary>
        public IVariable DeclareVariable(string vId, object value)
        {
            IVariable v = null;

            if (_DictVairable.TryGetValue(vId, out v))
            {
                ECSLog.Inst.Warn("vId:{0} is already exist:", vId);
            }
            else
            {
                v = new Variable(this, vId, value);
                _DictVairable.Add(vId, v);
            }

            return v;
        }

        /// <summary>
        /// Clears the variable's handlers, removes it, and deletes its stored file even if it was
        /// never marked for storage. Returns the removed variable, or null for an unknown id.
        /// </summary>
        public IVariable RemoveVariable(string vId)
        {
            IVariable v;
            if (_DictVairable.TryGetValue(vId, out v))
            {
                v.Reset();
                if (_DictVairable.Remove(vId))
                {
                    v.DeleteFromLocalStorage();
                }
            }

            return v;
        }

        public object GetVariableValue(string vId)
        {
            IVariable variable = null;

            if (_DictVairable.TryGetValue(vId, out variable))
            {
                return variable.Value;
            }

            return null;
        }

        /// <summary>
        /// The cast unboxes the exact stored type, so an int value read as long throws. A null
        /// value returns defaultValue, just as a missing id does.
        /// </summary>
        public T GetValueT<T>(string vId, T defaultValue)
        {
            var result = GetVariableValue(vId);

            if (result != null)
            {
                return (T)result;
            }

            return defaultValue;
        }

        public object GetValue(string vId, object defaultValue)
        {
            var result = GetVariableValue(vId);

            if (result != null)
            {
                return result;
            }

            return defaultValue;
        }

        public void SetValueT<T>(string vId, T value)
        {
            if (_DictVairable.ContainsKey(vId))
            {
                _DictVairable[vId].Value = value;
                return;
            }

            ECSLog.Inst.Error("vId:{0} is not declared", vId);
        }

        /// <summary>
        /// An unknown id is silently ignored, so binding only works after the variable has been
        /// declared.
        /// </summary>
        public void Bind(string vId, VariableOnValueChanged evt)
        {
            var variable = GetVariable(vId);
            if (variable != null)
            {
                variable.Bind(evt);
            }
        }

        public void Unbind(string vId, VariableOnValueChanged evt)
        {
            var variable = GetVariable(vId);
            if (variable != null)
            {
                variable.Unbind(evt);
            }
        }

        /// <summary>
        /// Writes every variable, including those not marked for storage, because the write on each
        /// variable does not check the flag.
        /// </summary>
        public void WriteToLocalStorage()
        {
            foreach (var item in _DictVairable.Values)
            {
                item.WriteToLocalStorage();
            }
        }

        public void ReadFromLocalStorage()
        {
            foreach (var item in _DictVairable)
            {
                item.Value.ReadFromLocalStorage();
            }
        }

        public void Destroy()
        {

        }
    }
}
