/*
 * Contract for an agent that holds FPSAction instances, looks them up by Type and can abort its
 * state machine.
 */
using UnityEngine;
using XLua;
using System;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public interface IAgent
    {
        void AddAction(FPSAction a);

        FPSAction GetAction(Type action);

        void RemoveAction(FPSAction action);

        void AbortFsm();
    }
}
