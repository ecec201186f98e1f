/*
 * Holds one named, dynamically typed value of a container. Typed accessors convert the value by
 * parsing its text. Arithmetic goes through per-type tables. Every set made through Value raises
 * change handlers and, once Storage() has been called, writes the value to local storage under
 * "<module>.<id>". The declared type comes from the first value and drives both the type checks
 * and how ReadFromLocalStorage converts what it reads.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace GameMain.ECS
{
    [LuaCallCSharp(GenFlag.No)]
    public class Variable : IVariable, IEquatable<IVariable>
    {
        /// <summary>
        /// Keyed by the declared type. Only Add supports string, where it joins the two strings.
        /// long and bool have no entries in any table, so arithmetic on them logs an error and
        /// leaves the value alone. For example, int 3 Add 4 gives 7.
        /// </summary>
        static Dictionary<Type, Func<object, object, object>> _DictOptAdd = new Dictionary<Type, Func<object, object, object>>() {
            {typeof(int), (a, b)=> ((int)a)+((int)b)},
            {typeof(float), (a, b)=> ((float)a)+((float)b)},
            {typeof(double), (a, b)=> ((double)a)+((double)b)},
            {typeof(string), (a, b)=> ((string)a)+((string)b)},
        };
        static Dictionary<Type, Func<object, object, object>> _DictOptSub = new Dictionary<Type, Func<object, object, object>>() {
            {typeof(int), (a, b)=> ((int)a)-((int)b)},
            {typeof(float), (a, b)=> ((float)a)-((float)b)},
            {typeof(double), (a, b)=> ((double)a)-((double)b)},
        };
        static Dictionary<Type, Func<object, object, object>> _DictOptMultiple = new Dictionary<Type, Func<object, object, object>>() {
            {typeof(int), (a, b)=> ((int)a)*((int)b)},
            {typeof(float), (a, b)=> ((float)a)*((float)b)},
            {typeof(double), (a, b)=> ((double)a)*((double)b)},
        };
        /// <summary>
        /// int division truncates, so 7 divided by 2 gives 3, and an int divided by 0 throws. float
        /// and double division by 0 give infinity.
        /// </summary>
        static Dictionary<Type, Func<object, object, object>> _DictOptDivide = new Dictionary<Type, Func<object, object, object>>() {
            {typeof(int), (a, b)=> ((int)a)/((int)b)},
            {typeof(float), (a, b)=> ((float)a)/((float)b)},
            {typeof(double), (a, b)=> ((double)a)/((double)b)},
        };

        bool _IsStorage;
        string _Id;
        IVariableContainer _Owner;
        object _Value;
        /// <summary>
        /// Set once from the initial value and never updated, so a variable declared null keeps a
        /// null type.
        /// </summary>
        Type _Type;

        public bool IsStorage
        {
            get
            {
                return _IsStorage;
            }
        }
        public string Id
        {
            get { return _Id; }
        }

        public object Value
        {
            get
            {
                return _Value;
            }
            // The new value is stored before handlers run, so handlers reading Value see it.
            // Handlers fire and storage is written even when the new value equals the old one.
            set
            {
                object oldValue = this._Value;
                this._Value = value;

                _EmitValueChanged(oldValue);

                if (_IsStorage)
                {
                    WriteToLocalStorage();
                }
            }
        }

        public int Int
        {
            get
            {
                if (Value == null)
                {
                    return 0;
                }

                // The value is converted by parsing its text, so a string "42" gives 42, but a
                // float 1.5 gives "1.5", which int.Parse rejects with an exception.
                return int.Parse(Value.ToString());
            }

            set
            {
                // A type mismatch is only logged, and the value is stored anyway; a variable
                // declared null logs an empty local type.
                if (_Type != value.GetType())
                {
                    ECSLog.Inst.Warn("SetInt Wrong:Local Type={0}, Value Type={1} Id={2}", _Type?.Name, value.GetType().Name, _Id);
                }

                Value = value;
            }
        }

        public float Float
        {
            get
            {
                if (Value == null)
                {
                    return 0.0f;
                }

                return float.Parse(Value.ToString());
            }

            set
            {
                if (_Type != value.GetType())
                {
                    ECSLog.Inst.Warn("SetFloat Wrong:Local Type={0}, Value Type={1} Id={2}", _Type?.Name, value.GetType().Name, _Id);
                }

                Value = value;
            }
        }

        public double Double
        {
            get
            {
                if (Value == null)
                {
                    return 0.0d;
                }

                return double.Parse(Value.ToString());
            }

            set
            {
                if (_Type != value.GetType())
                {
                    ECSLog.Inst.Warn("SetDouble Wrong:Local Type={0}, Value Type={1} Id={2}", _Type?.Name, value.GetType().Name, _Id);
                }

                Value = value;
            }
        }

        public long Long
        {
            get
            {
                if (Value == null)
                {
                    return 0;
                }

                return long.Parse(Value.ToString());
            }

            set
            {
                if (_Type != value.GetType())
                {
                    ECSLog.Inst.Warn("SetLong Wrong:Local Type={0}, Value Type={1} Id={2}", _Type?.Name, value.GetType().Name, _Id);
                }

                Value = value;
            }
        }

        public bool Bool
        {
            get
            {
                if (Value == null)
                {
                    return false;
                }

                // bool.Parse accepts only "True" or "False", in any letter case; any other text
                // throws.
                return bool.Parse(Value.ToString());
            }

            set
            {
                if (_Type != value.GetType())
                {
                    ECSLog.Inst.Warn("SetBool Wrong:Local Type={0}, Value Type={1} Id={2}", _Type?.Name, value.GetType().Name, _Id);
                }

                Value = value;
            }
        }

        public string String
        {
            get
            {
                if (Value == null)
                {
                    return string.Empty;
                }

                return Value.ToString();
            }

            set
            {
                // value.GetType() runs before any null check, so assigning null here throws;
                // Object is the setter that accepts null.
                if (_Type != value.GetType())
                {
                    ECSLog.Inst.Warn("SetString Wrong:Local Type={0}, Value Type={1} Id={2}", _Type?.Name, value.GetType().Name, _Id);
                }

                Value = value;
            }
        }

        public object Object
        {
            get
            {
                if (Value == null)
                {
                    return null;
                }

                return Value;
            }

            set
            {
                // This is the only setter that skips the check for null values and untyped
                // variables, so it can hold null or fill a variable declared null.
                if (_Type != null && value!=null && _Type != value.GetType())
                {
                    ECSLog.Inst.Warn("SetObject Wrong:Local Type={0}, Value Type={1} Id={2}", _Type.Name, value.GetType().Name, _Id);
                }

                Value = value;
            }
        }

        /// <summary>
        /// Starts as a no-op delegate so that GetInvocationList always has a target; UnbindAll and
        /// Reset restore the same no-op.
        /// </summary>
        VariableOnValueChanged _OnValueChanged = (a, oldValue, newValue) => { };

        public Variable(IVariableContainer owner, string vId, object value)
        {
            _Owner = owner;
            _Id = vId;
            _Value = value;
            _Type = value != null ? value.GetType() : null;
        }

        /// <summary>
        /// Types must match exactly: an int variable given 2.0f logs an error and returns null. A
        /// variable declared null has a null type, so it fails here for any non-null value.
        /// </summary>
        static object _Operator(string funcName, Dictionary<Type, Func<object, object, object>> dict, Type typ, object a, object value)
        {
            if (typ != value.GetType())
            {
                ECSLog.Inst.Error("FuncName={0} Wrong:Local Type={1}, Value Type={2}", funcName, typ?.Name, value.GetType().Name);
                return null;
            }

            if (dict.ContainsKey(typ))
            {
                return dict[typ](a, value);
            }

            ECSLog.Inst.Error("FuncName={0} Wrong:Value Type's Opterator not exist. LocalType={1}, ValueType={2}", funcName, typ.Name, value.GetType().Name);
            return null;
        }

        public IVariable Add(object value)
        {
            // On failure _Operator returns null, and the old value stays, with no notice or store.
            object result = _Operator("Add", _DictOptAdd, _Type, _Value, value);
            if (result != null) Value = result;
            return this;
        }

        public IVariable Subtract(object value)
        {
            object result = _Operator("Subtract", _DictOptSub, _Type, _Value, value);
            if (result != null) Value = result;
            return this;
        }

        public IVariable Multiply(object value)
        {
            object result = _Operator("Multiply", _DictOptMultiple, _Type, _Value, value);
            if (result != null) Value = result;
            return this;
        }

        public IVariable Divide(object value)
        {
            object result = _Operator("Divide", _DictOptDivide, _Type, _Value, value);
            if (result != null) Value = result;
            return this;
        }

        /// <summary>
        /// Changes only the value: no handlers run, nothing is written to storage, and the declared
        /// type stays as it was.
        /// </summary>
        public IVariable SetValueSliently(object value)
        {
            _Value = value;
            return this;
        }

        public IVariableContainer Owner
        {
            get
            {
                return _Owner;
            }
        }

        public IVariable Storage()
        {
            _IsStorage = true;
            return this;
        }

        public IVariable Nonstorage()
        {
            _IsStorage = false;
            return this;
        }

        /// <summary>
        /// Falls back to the current value when nothing is stored. The value is then converted by
        /// the declared type, so a stored "5" becomes int 5 for an int variable. Rect and other
        /// types are taken as stored. No change handlers run.
        /// </summary>
        public IVariable ReadFromLocalStorage()
        {
            if (_IsStorage)
            {
                string filename = string.Format("{0}.{1}", _Owner.Module, _Id);

                object result = StorageAdapter.ReadObject(filename);

                if (result == null)
                {
                    result = _Value;
                }

                if (_Type == typeof(int))
                {
                    _Value = int.Parse(result.ToString());
                }
                else if (_Type == typeof(float))
                {
                    _Value = float.Parse(result.ToString());
                }
                else if (_Type == typeof(double))
                {
                    _Value = double.Parse(result.ToString());
                }
                else if (_Type == typeof(long))
                {
                    _Value = long.Parse(result.ToString());
                }
                else if (_Type == typeof(string))
                {
                    _Value = result.ToString();
                }
                else if (_Type == typeof(bool))
                {
                    _Value = bool.Parse(result.ToString());
                }
                else if (_Type == typeof(UnityEngine.Rect))
                {
                    _Value = result;
                }
                else
                {
                    _Value = result;
                }
            }

            return this;
        }

        /// <summary>
        /// Writes whether or not the variable is marked for storage; the Value setter calls it only
        /// when it is. With module "Ui" and id "hp", the file name is "Ui.hp".
        /// </summary>
        public IVariable WriteToLocalStorage()
        {
            string filename = string.Format("{0}.{1}", _Owner.Module, _Id);
            StorageAdapter.WriteObject(filename, _Value);
            return this;
        }

        public IVariable DeleteFromLocalStorage()
        {
            string filename = string.Format("{0}.{1}", _Owner.Module, _Id);
            StorageAdapter.DeleteObject(filename);
            return this;
        }

        /// <summary>
        /// Each handler is invoked on its own inside try/catch, so one that throws is logged and
        /// the remaining handlers still run.
        /// </summary>
        void _EmitValueChanged(object oldValue)
        {
            foreach (VariableOnValueChanged h in _OnValueChanged.GetInvocationList())
            {
                try
                {
                    h.Invoke(_Id, oldValue, _Value);
                }
                catch (Exception e)
                {
                    ECSLog.Inst.Exception(e.ToString());
                }
            }
        }

        /// <summary>
        /// Binding the same handler twice makes it run twice per change.
        /// </summary>
        public IVariable Bind(VariableOnValueChanged conn)
        {
            _OnValueChanged += conn;
            return this;
        }

        public IVariable Unbind(VariableOnValueChanged conn)
        {
            _OnValueChanged -= conn;
            return this;
        }

        public IVariable UnbindAll()
        {
            _OnValueChanged = (vId, oldValue, newValue) => { };
            return this;
        }

        /// <summary>
        /// Only clears the handlers; the value, the storage flag and stored data are untouched.
        /// </summary>
        public IVariable Reset()
        {
            _OnValueChanged = (vId, oldValue, newValue) => { };
            return this;
        }

        /// <summary>
        /// Throws when other is null; two null values are equal.
        /// </summary>
        public bool Equals(IVariable other)
        {
            return _Id == other.Id
                && _Owner.Equals(other.Owner)
                && Equals(Value, other.Value);
        }
    }
}
