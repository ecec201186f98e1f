/*
 * Shows pooled effect objects. The static constructor registers three named stacks. CreateEffect
 * uses EffectInfo.Name to find the matching stack and either reuses an object from it or clones
 * the prefab, then parents and places the object at the muzzle. Recycle deactivates an object and
 * pushes it onto the stack with the given name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
namespace Scripts
{

    [LuaCallCSharp(GenFlag.No)]
    public class EffectInfo
    {
        public string Name;
        public GameObject Prefab;
        public Vector3 BornPos;
        public Quaternion BornRotation;
        public Transform Parent;

        /// <summary>
        /// The name selects the pool, so it must be set to one of the names registered in the
        /// static constructor before CreateEffect.
        /// </summary>
        public EffectInfo(string name = "") {
            Name = name;
        }

        public void SetEquipment(Equipment equipment)
        {
            Prefab = equipment.ShootingEffectObject;
            BornPos = equipment.MuzzleObject.transform.position;
            BornRotation = equipment.MuzzleObject.transform.rotation;
            // The effect is parented to the muzzle, so it follows the weapon after it spawns.
            Parent = equipment.MuzzleObject.transform;
        }
    }
    /// <summary>
    /// 特效工厂
    /// 对象池 自己的语言层做的对象池类，效率不高
    /// 内核层，性能
    /// 
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class EffectCreator
    {
        /// <summary>
        /// The pools are keyed by effect name, and the stacks in them live for the whole run.
        /// </summary>
        protected static Dictionary<string, Stack<GameObject>> _DictStatck;
        static EffectCreator()
        {
            _DictStatck = new Dictionary<string, Stack<GameObject>>();
            _DictStatck.Add("qiangkou_ef", new Stack<GameObject>());
            _DictStatck.Add("shouji_hong_ef", new Stack<GameObject>());
            _DictStatck.Add("shouji_lan_ef", new Stack<GameObject>());
        }

        /// <summary>
        /// This is shared scratch storage that both CreateEffect and Recycle overwrite through
        /// TryGetValue.
        /// </summary>
        protected static Stack<GameObject> _CurrentStack;
        public static void CreateEffect(EffectInfo effectInfo)
        {
            if (effectInfo.Prefab == null)
            {
                Debug.LogWarning("Prefab==null");
                return;
            }
            // If the name is not registered, nothing is created and no warning is logged.
            if (_DictStatck.TryGetValue(effectInfo.Name, out _CurrentStack))//如果成功的取值
            {
                _CreateEffect(effectInfo, _CurrentStack);
            }
        }

        private static void _CreateEffect(EffectInfo effectInfo, Stack<GameObject> statck)
        {
            if (effectInfo.Prefab == null)
            {
                Debug.LogWarning("Prefab==null");
                return;
            }
            GameObject effectObj;
            if (statck.Count <= 0)
            {
                effectObj = GameObject.Instantiate(effectInfo.Prefab, effectInfo.BornPos, effectInfo.BornRotation, effectInfo.Parent);//prefab克隆自己
                effectObj.name = effectInfo.Prefab.name;
            }
            else
            {
                effectObj = statck.Pop();//把压在栈上面的取出来
            }
            effectObj.SetActive(true);
            effectObj.transform.parent = effectInfo.Parent;
            effectObj.transform.position = effectInfo.BornPos;
        }

        public static void Recycle(string name, GameObject go)
        {
            go.SetActive(false);
            // An object recycled under an unregistered name is deactivated but is not kept in any
            // pool.
            if (_DictStatck.TryGetValue(name, out _CurrentStack))//如果成功的取值
            {
                _CurrentStack.Push(go);
            }
        }
    }
}
