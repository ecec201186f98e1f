/*
 * Fires pooled bullet objects. AmmoInfo copies the prefab, muzzle pose, parent, speed, range and
 * lifetime from an Equipment through SetEquipment, and Refresh adds the start, end and range for
 * each shot. CreateAmmo then takes an object from a static stack or clones the prefab, places it
 * at the muzzle and passes the values to its AmmoBehaviour. Recycle deactivates an object and
 * pushes it onto that same stack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public struct AmmoInfo
    {
        public GameObject Prefab;
        public Vector3 MuzzlePos;
        public Quaternion MuzzleRatation;

        public Transform Parent;
        public Vector3 StartPos;
        public Vector3 EndPos;
        public float FireRange;
        public float AmmoSpeed;
        public float LifeTime;

        public void SetEquipment(Equipment equipment)
        {
            Prefab = equipment.BulletObject;
            MuzzlePos = equipment.MuzzleObject.transform.position;
            MuzzleRatation = equipment.MuzzleObject.transform.rotation;
            // Lifetime is the time needed to cover the range at ammo speed. For example, a range
            // of 100 at speed 50 gives 2.
            LifeTime = equipment.WeaponComponent.FireRange / equipment.WeaponComponent.AmmoSpeed;
            // GameContext.Instance.Root must already be assigned; Entry assigns it only after the
            // loading bundle has finished.
            Parent = GameContext.Instance.Root.transform;
            AmmoSpeed = equipment.WeaponComponent.AmmoSpeed;
            FireRange = equipment.WeaponComponent.FireRange;
        }

        public void Refresh(Vector3 startPos, Vector3 endPos,float fireRange)
        {
            StartPos = startPos;
            EndPos = endPos;
            FireRange = fireRange;
        }
    }
    /// <summary>
    /// 弹药工厂
    /// 对象池 自己的语言层做的对象池类，效率不高
    /// 内核层，性能
    /// 
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class AmmoCreator
    {
        public static void CreateAmmo(AmmoInfo ammoInfo)
        {
            if (ammoInfo.Prefab == null)
            {
                Debug.LogWarning("ammoPrefab==null");
                return;
            }

            GameObject ammoObj;
            // The stack holds objects of any prefab, and Prefab is only used to clone a new one
            // when the stack is empty.
            if (_Statck.Count <= 0)
            {
                ammoObj = GameObject.Instantiate(ammoInfo.Prefab, ammoInfo.MuzzlePos, ammoInfo.MuzzleRatation, ammoInfo.Parent);//prefab克隆自己
                ammoObj.name = ammoInfo.Prefab.name;
            }
            else
            {
                ammoObj = _Statck.Pop();//把压在栈上面的取出来
            }

            ammoObj.SetActive(true);
            ammoObj.transform.position = ammoInfo.MuzzlePos;
            ammoObj.transform.parent = ammoInfo.Parent;
            AmmoBehaviour behaviour = ammoObj.GetComponent<AmmoBehaviour>();

            behaviour.Speed = ammoInfo.AmmoSpeed;
            behaviour.FireRange = ammoInfo.FireRange;
            // Direction points from the muzzle, not from StartPos, toward EndPos; the LookAt below
            // turns the object the same way, since a popped object keeps its old rotation.
            behaviour.Direction = (ammoInfo.EndPos - ammoInfo.MuzzlePos).normalized;
            behaviour.StartPos = ammoInfo.StartPos;
            behaviour.EndPos = ammoInfo.EndPos;
            behaviour.LifeTime = ammoInfo.LifeTime;

            ammoObj.transform.LookAt(ammoInfo.EndPos);
        }

        protected static Stack<GameObject> _Statck = new Stack<GameObject>();

        public static void Recycle(GameObject go)
        {
            go.SetActive(false);
            _Statck.Push(go);//把东西压进去
        }
    }
}
