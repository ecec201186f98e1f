/*
 * Holds app-wide settings. The const values are compiled into every caller, while the static
 * fields can be changed at run time. ScreenWidth and ScreenHeight (750 by 1334) are the design
 * resolution that Entry scales the FairyGUI root from.
 */
using UnityEngine;
using XLua;
namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class AppConst
    {
        public const string AppName = "yzz";                               //应用程序名称
        public const bool LuaByteMode = false;                       //Lua字节码模式-默认关闭 
        public const bool IsUpdateMode = false;                            //更新模式-默认关闭 

        public static bool IsResourceEditorMode = false;                     //资源编辑模式-默认关闭模式-->Resources是只读资源
        public static bool IsStandaloneMode = true;
        /// <summary>
        /// This is true on every platform except Android.
        /// </summary>
        public static bool IsDebugMode = Application.platform != RuntimePlatform.Android;//是否是调试模式
        public static float ScreenWidth = 750;
        public static float ScreenHeight = 1334;
        /// <summary>
        /// 货币开关 
        /// true 无货币（广告激活） 
        /// false有货币（签到激活）
        /// </summary>
        public static bool isAdvertising = false;
        public const string ResDir = "Res/";                             //本地资源目录
        public const string LuaTempDir = "lua/";                                 //临时目录
        public const string ExtName = ".unity3d";
        public const string AssetDir = "StreamingAssets";                            //素材目录
        public static string AppVersion = "1.0.1";
    }
}
