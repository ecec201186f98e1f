using UnityEngine;
using XLua;
namespace Scripts
{
    /// <summary>
    /// E_EVT lists the event names that the entity and scene code dispatch. E_P and G_P list the
    /// property keys for an entity's own store and for the global store, and SCENE_EVNT lists the
    /// scene stage events. The fields are plain strings, so any sender and receiver that use the
    /// same value match. The G_P keys are const and are copied into callers at compile time, while
    /// the others are static readonly and are read at run time.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class E_EVT
    {
        public static readonly string OnAniIdle = "OnAniIdle";
        public static readonly string OnAniWalk = "OnAniWalk";
        public static readonly string OnAniAttack = "OnAniAttack";
        public static readonly string OnAniRun = "OnAniRun";
        public static readonly string OnAniPlayActionCallBack = "OnAniPlayActionCallBack";

        public static readonly string OnBodyChanged = "OnBodyChanged";

        public static readonly string OnTransformChanged = "OnTransformChanged";

        public static readonly string OnWeaponChanged = "OnWeaponChanged";

        public static readonly string OnAttachCapsuleCollider = "OnAttachCapsuleCollider";

        public static readonly string OnCeaseFire = "OnCeaseFire";
        public static readonly string OnCrossFade = "OnCrossFade";
        public static readonly string OnReload = "OnReload";
        public static readonly string OnReloadFinished = "OnReloadFinished";
        public static readonly string OnAddEquipment = "OnAddEquipment";
        public static readonly string OnSwitchEquipment = "OnSwitchEquipment";
        public static readonly string OnNpcDie = "OnNpcDie";
        public static readonly string OnPlayerDie = "OnPlayerDie";
        public static readonly string OnIdle = "OnIdle";
        public static readonly string OnFire = "OnFire";
        public static readonly string OnAim = "OnAim";
        public static readonly string OnReBorn = "OnReBorn";
    }

    /// <summary>
    /// E_P lacks the LuaCallCSharp attribute that the other key classes carry.
    /// </summary>
    public class E_P
    {
        public static readonly string Transform = "Transform";//位置
        public static readonly string CurrentEquipment = "CurrentEquipment";//当前装备
        public static readonly string FireComponent = "FireComponent";//射击组件
        public static readonly string CameraSensitivityProgress = "CameraSensitivityProgress";
        /// <summary>
        /// The stored key is the string value "CurUsingEuipmentName", not the field name, so Lua
        /// code that writes the raw string must use that value.
        /// </summary>
        public static readonly string CurUsingEuipmentID = "CurUsingEuipmentName"; //本地角色 存储当前枪支是传在这里 方便调取 !!注意 存string
        /// <summary>
        /// This has the same string as G_P.DefeatCounter; which counter it reaches depends on
        /// whether it is read from the entity store or the global store.
        /// </summary>
        public static readonly string DefeatCounter = "DefeatCounter";//战败者计数
        public static readonly string IsShoot = "IsShoot";//是否有射击动作 触摸控制
    }

    /// <summary>
    /// G_EVT has no members.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class G_EVT
    {
    }
    [LuaCallCSharp(GenFlag.No)]
    public class G_P
    {
        public const string PlayerGameObject = "PlayerGameObject";
        public const string ShootCounter = "ShootCounter";//射击计数
        public const string DefeatCounter = "DefeatCounter";//战败者计数
        public const string BlueDeadCounter = "BlueDeadCounter";//蓝方死亡计数
        public const string RedDeadCounter = "RedDeadCounter";//红方死亡计数
    }
    [LuaCallCSharp(GenFlag.No)]
    public class SCENE_EVNT
    {
        public static readonly string OnInit = "OnInit";
        public static readonly string OnPreload = "OnPreload";
        public static readonly string OnStart = "OnStart";
        public static readonly string OnPause = "OnPause";
        public static readonly string OnResume = "OnResume";
        public static readonly string OnResult = "OnResult";
    }
}
