/*
 * Loading-screen panel. Initialize builds the view from the Loading UI package, looks up the
 * progress bar and the title, and sends an event through SDKAssist.umEvent. The bar is driven from
 * two sides: LoadingAt0 adds 15 to a Lua load counter on each call, and LoadingAt keeps the
 * highest progress for each loader slot and scales the sum of the slots on top of that counter.
 * LoadingAt100 sets the bar to 100.
 */
using FairyGUI;
using GameMain.ECS;
using Scripts.SDK;
using UnityEngine;
using UnityEngine.Rendering;

namespace Scripts {
    public class LoadingPanel : PanelComponent {
        public static LoadingPanel Inst;

        private GProgressBar ProgressBar;
        private GRichTextField LoadingTitle;

        private int packNum = 6;
        private int total;
        private int luaLoadCount_ = 0;

        /// <summary>
        /// One entry per loader, indexed by fCount - 1, so fCount must be between 1 and 6.
        /// </summary>
        private float[] slotProgress = new float[6];

        public override void Initialize(IEntity entity){
            base.Initialize(entity);
            //加载Loading界面、UI包
            View = FairyGUI.UIPackage.CreateObject("Loading", "loadingView").asCom;
            ProgressBar = View.GetChild("progress").asProgress;
            // The as cast yields null if title is not a rich text field, and SetLoadingTitle
            // checks for that.
            LoadingTitle = View.GetChild("title") as GRichTextField;
            base.InitPanel();
            SDKAssist.umEvent("Loading2","null");
        }

        public override void Load(){
            base.Load();
        }

        public void SetLoadingTitle(string title){
            if (LoadingTitle != null)
                LoadingTitle.text = title;
        }

        public void LoadingAt0() {
            // The counter also serves as the base that LoadingAt scales from, so calls here shift
            // every later LoadingAt value.
            luaLoadCount_ += 15;
            ProgressBar.value = luaLoadCount_;
            ScriptLog.Inst.Log("加载{0}",luaLoadCount_);
           
        }

        public void LoadingAt(float progess,int fCount=1,string path="ss") {
            float gap = 100f / fCount;
            float pGap = packNum / fCount;
            float cur = slotProgress[fCount - 1];
            if (progess > cur)
                slotProgress[fCount - 1] = (int) progess;
            float sum = 0;
            for (int i = 0; i < slotProgress.Length; i++){
                sum += slotProgress[i];
            }
            // With luaLoadCount_ at 30 and a slot sum of 1, the bar becomes 1 / 5 * 470 + 30 =
            // 124.
            ProgressBar.value = sum/ 5* (500 - luaLoadCount_) + luaLoadCount_;

            ScriptLog.Inst.Log("loadProgress={0},{1},{2}",ProgressBar.value,sum,fCount);
        }

        public void LoadingAt100() {
            ProgressBar.value = 100;
        }
        
    }
}
