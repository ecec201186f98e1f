using System.Runtime.CompilerServices;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Hands each generated wrap's __Register to xLua, keyed by the type it wraps. It runs as this
    /// assembly loads, so a LuaEnv uses the wraps without anyone calling it: an object of one of
    /// these types, or of a type that implements one of these interfaces, goes through the wrap.
    /// </summary>
    internal static class WrapRegister
    {
#pragma warning disable CA2255
        [ModuleInitializer]
#pragma warning restore CA2255
        internal static void Register()
        {
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.IAutoRefCounter), GameMainECSIAutoRefCounterWrap.__Register);
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.ICleanupSystem), GameMainECSICleanupSystemWrap.__Register);
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.ICollisionHandler), GameMainECSICollisionHandlerWrap.__Register);
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.IComponent), GameMainECSIComponentWrap.__Register);
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.ICompoundMatcher), GameMainECSICompoundMatcherWrap.__Register);
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.IContext), GameMainECSIContextWrap.__Register);
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.IFeature), GameMainECSIFeatureWrap.__Register);
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.IGroup), GameMainECSIGroupWrap.__Register);
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.IInitializeSystem), GameMainECSIInitializeSystemWrap.__Register);
            ObjectTranslator.AddWrap(typeof(GameMain.ECS.ILogger), GameMainECSILoggerWrap.__Register);
            ObjectTranslator.AddWrap(typeof(Scripts.TweenHelper), ScriptsTweenHelperWrap.__Register);
            ObjectTranslator.AddWrap(typeof(Scripts.WanderAction), ScriptsWanderActionWrap.__Register);
        }
    }
}
