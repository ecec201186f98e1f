/*
 * Cover UI panel exposed to Lua that logs once on Start and then, each frame, logs a message
 * whenever the Space key goes down; Awake defers to PanelComponent.
 */
using FairyGUI;
using UnityEngine;
using GameMain.ECS;
using XLua;

namespace Scripts {
    [LuaCallCSharp(GenFlag.No)]
    public class CoverPanel : PanelComponent {
        public override void Awake(){
            base.Awake();
        }

        public void Start(){
            Debug.Log("cover------start");
        }
 
        void Update() {
            if (Input.GetKeyDown(KeyCode.Space)) {
                Debug.Log("这个页面点击了--------space");
            }
        }

    }
}
