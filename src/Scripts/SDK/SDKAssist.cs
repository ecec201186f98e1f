/*
 * Static bridge, marked for XLua so Lua code can call it, that invokes methods on Android Java
 * objects. Every method looks up currentActivity from the UnityPlayer class and passes it as the
 * first Java argument, then forwards its own arguments. The three methods returning object expect
 * the Java side to return a String, and they log both the arguments and the result.
 */
using UnityEngine;

namespace Scripts.SDK
{
    [XLua.LuaCallCSharp]
    public class SDKAssist
    {
        // 调用java代码返回string
        public static object CallStaticMethod(string className, string methodName, params object[] args)
        {
            string argStr = "";
            // The argument text is used only for the log line; for example, (5, "a") logs "5,a,".
            foreach (var arg in args)
            {
                argStr += arg + ",";
            }

            Debug.LogFormat("SDKAssist CallStaticMethod className:{0} methodName:{1} args:{2}", className, methodName,
                argStr);
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // className is constructed as a new Java object, and methodName is then called on that
            // instance rather than as a static method.
            using var jo = new AndroidJavaObject(className);
            using var jActivityObj = jc.GetStatic<AndroidJavaObject>("currentActivity");
            string ret = "";
            // Only 0 to 2 arguments are forwarded. With 3 or more, no Java call is made and "" is
            // returned.
            int count = args.Length;
            if (count == 0)
            {
                ret = jo.Call<string>(methodName, jActivityObj);
            }
            else if (count == 1)
            {
                ret = jo.Call<string>(methodName, jActivityObj, args[0]);
            }
            else if (count == 2)
            {
                ret = jo.Call<string>(methodName, jActivityObj, args[0], args[1]);
            }

            Debug.LogFormat("SDKAssist CallStaticMethod return {0}", ret);

            return ret;
        }


        // 友盟打点
        public static object umEvent(params object[] args)
        {
            string argStr = "";
            foreach (var arg in args)
            {
                argStr += arg + ",";
            }

            Debug.LogFormat("SDKAssist umEvent args:{0}", argStr);
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // A new instance of the helper Java class is created on each call.
            using var sdk = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using var jActivityObj = jc.GetStatic<AndroidJavaObject>("currentActivity");
            string ret = "";
            // Only 1 or 2 arguments are forwarded. With none, or with 3 or more, the call is
            // skipped and "" is returned.
            int count = args.Length;
            if (count == 1)
            {
                ret = sdk.Call<string>("umEvent", jActivityObj, args[0]);
            }
            else if (count == 2)
            {
                ret = sdk.Call<string>("umEvent", jActivityObj, args[0], args[1]);
            }

            Debug.LogFormat("SDKAssist umEvent return {0}", ret);

            return ret;
        }

        // 友盟打点
        public static object umEventObject(params object[] args)
        {
            string argStr = "";
            foreach (var arg in args)
            {
                argStr += arg + ",";
            }

            Debug.LogFormat("SDKAssist umEventObject args:{0}", argStr);
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using var sdk = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using var jActivityObj = jc.GetStatic<AndroidJavaObject>("currentActivity");
            string ret = "";
            // Exactly two arguments are required. Any other count logs a warning and returns "".
            if (args.Length == 2)
            {
                ret = sdk.Call<string>("umEventObject", jActivityObj, args[0], args[1]);
            }

            else
            {
                Debug.LogWarning("SDKAssist invalid params ");
            }

            Debug.LogFormat("SDKAssist umEventObject return {0}", ret);

            return ret;
        }

        public static void playVideo()
        {
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using var sdk = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using var activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The Java method takes a string after the activity, and this call passes an empty
            // one.
            sdk.Call("playVideo", activity, "");
        }

        public static void login(bool isWx)
        {
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using var sdk = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using var activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // isWx selects the string "wx" or an empty string as the login argument.
            if (isWx)
            {
                sdk.Call("login", activity, "wx");
            }
            else
            {
                sdk.Call("login", activity, "");
            }
        }

        public static void nebulaFirstEvent()
        {
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using var sdk = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using var activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            sdk.Call("nebulaFirstEvent", activity);
        }

        public static void nebulaActiveEvent(int type)
        {
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using var sdk = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using var activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // type is forwarded as a Java int.
            sdk.Call("nebulaActiveEvent", activity, type);
        }

        public static void wxPay(int money, int scene)
        {
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using var sdk = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using var activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // money and scene are forwarded unchanged as Java ints, after the activity.
            sdk.Call("wxPay", activity, money,scene);
        }

        public static void wxCyrolinPay(int money, int scene)
        {
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using var sdk = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using var activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            sdk.Call("wxCyrolinPay", activity, money,scene);
        }

        public static void setPlayerInfo(string info)
        {
            using var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using var sdk = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using var activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // info is forwarded as a Java String after the activity.
            sdk.Call("setPlayerInfo", activity, info);
        }

        public static void ShowAndroidToastMessage(string msg)
        {
            using var jo = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            // The activity is read from a UnityPlayer class object created inline.
            using var activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
                .GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showToast", activity, msg);
        }
    }
}
