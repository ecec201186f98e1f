/*
 * Contract for a character's animator, marked for XLua, that callers use without knowing the
 * implementing component.
 */
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public interface IAnimatorComponent
    {
        GameObject GunObject { get; set; }
        void CrossFade(string name);
        bool IsDead { get; set; }
        Vector3 ForceDirection { set; get; }
    }
}
