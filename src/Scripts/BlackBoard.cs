/*
 * Provides a per-entity blackboard with three parts. A serialized string-to-object map holds
 * single values, and a private string-to-array map holds multi-value entries. A time-gated Update
 * polls every IFPSSensor component on the same object. Both maps use overwrite-on-add and return
 * null for a missing key. The two dictionary subclasses supply readable ToString output for
 * inspection.
 */
using System;
using System.Collections.Generic;
using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts
{
    [Serializable]
    [LuaCallCSharp(GenFlag.No)]
    public class BlackBoard : EntityComponent, IBlackBoard
    {
        /// <summary>
        /// Serialized so its entries can appear in the inspector. Because GetData returns null for
        /// a missing key, a stored null and an absent key look the same to callers.
        /// </summary>
        [SerializeField] public AIStringObjectDictionary Data = new AIStringObjectDictionary();

        /// <summary>
        /// Array entries are kept apart from Data. As a private plain Dictionary, they are not
        /// serialized by Unity.
        /// </summary>
        private Dictionary<string,object[]> _datas = new Dictionary<string,object[]>();

        /// <summary>
        /// Seconds between sensor sweeps. For example, with 1.5 and the last sweep at t=10, the
        /// next sweep runs on the first frame where Time.time exceeds 11.5.
        /// </summary>
        public float IntervalSensorUpdate = 1.5f;
        private IFPSSensor[] _Sensors;

        private float _CurTimeSensorUpdate;

        void Start()
        {
            // Sensors are gathered and initialised once at start; sensor components added later are
            // never updated.
            _Sensors = GetComponents<IFPSSensor>();
            foreach (IFPSSensor sensor in _Sensors)
            {
                sensor.InitSensor();
            }
            // Starting the timer here delays the first UpdateSensor call by a full interval after
            // InitSensor.
            _CurTimeSensorUpdate = Time.time;
        }

        public void AddData(string key, object val)
        {
            if (!Data.ContainsKey(key))
            {
                Data.Add(key, val);
            }

            else
            {
                Data[key] = val;
            }
        }

        public object GetData(string key)
        {
            if(Data.ContainsKey(key))
            {
                return Data[key];
            }
            return null;
        }

        public void AddDatas(string key, object[] val)
        {
            if (!_datas.ContainsKey(key))
            {
                _datas.Add(key, val);
            }

            else
            {
                _datas[key] = val;
            }
        }

        public object[] GetDatas(string key)
        {

            if (_datas.ContainsKey(key))
            {
                return _datas[key];
            }
            return null;
        }

        void Update()
        {
            // The comparison is strict, and the timer resets to the current frame time rather than
            // adding the interval. As a result, a slow frame pushes later sweeps back instead of
            // catching them up.
            if (_CurTimeSensorUpdate + IntervalSensorUpdate < Time.time)
            {
                _CurTimeSensorUpdate = Time.time;
                foreach (IFPSSensor sensor in _Sensors)
                {
                    sensor.UpdateSensor();
                }
            }

		}
    }

    [Serializable]
    [LuaCallCSharp(GenFlag.No)]
    public class AIStringBoolDictionary : SerializableDictionary<string, bool>
    {
        private List<string> _ListString = new List<string>();

        public override string ToString()
        {
            _ListString.Clear();
            foreach (KeyValuePair<string, bool> valuePair in this)
            {
                // Produces pairs joined by commas, for example "IsLiving=True, IsHasAmmo=False".
                _ListString.Add(string.Format("{0}={1}", valuePair.Key, valuePair.Value));
            }

            return string.Join(", ", _ListString.ToArray());
        }
    }

    [Serializable]
    [LuaCallCSharp(GenFlag.No)]
    public class AIStringObjectDictionary : SerializableDictionary<string, object>
    {
        private List<string> _ListString = new List<string>();

        public override string ToString()
        {
            _ListString.Clear();
            foreach (KeyValuePair<string, object> valuePair in this)
            {
                // Values are shown only by runtime type name, so a Vector3 entry prints as
                // "pos=Vector3", and a null one as "pos=null".
                _ListString.Add(string.Format("{0}={1}", valuePair.Key,
                    valuePair.Value == null ? "null" : valuePair.Value.GetType().Name));
            }

            return string.Join(", ", _ListString.ToArray());
        }
    }

    public abstract class DrawableDictionary { }
}
