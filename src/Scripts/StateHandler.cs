/*
 * Callback signature that receives an FPSFsm and a GameObject.
 */
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public delegate void StateHandler(FPSFsm fsm, GameObject gameObject);
}
