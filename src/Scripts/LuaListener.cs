/*
 * Empty MonoBehaviour with no members.
 */
using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts {
    public class LuaListener : MonoBehaviour {
    }
}
