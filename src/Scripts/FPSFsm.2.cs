using UnityEngine;
using XLua;

namespace Scripts
{
    /// <summary>
    /// Receives the machine along with a GameObject.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public delegate void StateHandler(FPSFsm fsm, GameObject gameObject);

    [LuaCallCSharp(GenFlag.No)]
    public interface IAnimatorComponent
    {
        GameObject GunObject { get; set; }
        void CrossFade(string name);
        bool IsDead { get; set; }
        Vector3 ForceDirection { set; get; }
    }
}
