/*
 * MonoBehaviour whose public methods each take one string and forward SDK events to ATSDK: splash
 * end, reward video result, login and payment.
 */
using Scripts.SDK;
using UnityEngine;

namespace Scripts {
    public class SDKListener : MonoBehaviour {
  
        //安卓不用管
        public static string GetSDCardSandBoxDirPath(){
            return "";
        }

        public void OnSplashFinish(string data){
           Debug.Log("SDKListener OnSplashFinish ================ "+data);
            ATSDK.OnSplashFinish();
        }

        public void OnVideoFinish(string data){
            // Only the exact string 1 counts as a rewarded success; any other value, null
            // included, reports failure with false.
            if (data == "1")
                ATSDK.OnRewardVideoSuc();
            else
                ATSDK.OnRewardVideoFail(false);
        }

        public void OnLogin(string data){
            ATSDK.OnLogin(data);
        }

        public void OnPay(string data){
            ATSDK.OnPay(data);
        }
    }
}
