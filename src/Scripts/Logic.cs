using GameMain.ECS;
using UnityEngine;

namespace Scripts
{
    /// <summary>
    /// Lifecycle hooks for a map, called in the order the comments list.
    /// </summary>
    public interface ILogic
    {
        //初始化关卡
        //预加载关卡
        //进入关卡
        //暂停关卡
        //比赛结果
        //重置关卡
        /// <summary>
        /// 当地图对象初始化时
        /// </summary>
        void OnInit();
        /// <summary>
        /// 当地图对象预加载时
        /// </summary>
        void OnPreload();
        /// <summary>
        /// 当地图对象开始时
        /// </summary>
        void OnStart();
        /// <summary>
        /// 当地图对象更新时
        /// </summary>
        void OnUpdate();
        /// <summary>
        /// 当地图对象暂停时
        /// </summary>
        void OnPause();
        /// <summary>
        /// 当地图对象恢复时
        /// </summary>
        void OnResume();
        /// <summary>
        /// 当地图对象结束时
        /// </summary>
        void OnResult();
        /// <summary>
        /// 当地图对象重置时
        /// </summary>
        void OnReset();
    }
    /// <summary>
    /// No-op implementation; override or replace to add level behaviour.
    /// </summary>
    public class Logic : EntityComponent, ILogic
    {
        public void OnInit()
        {
        }

        public void OnPause()
        {
        }

        public void OnPreload()
        {
        }

        public void OnReset()
        {
        }

        public void OnResult()
        {
        }

        public void OnResume()
        {
        }

        public void OnStart()
        {
        }

        public void OnUpdate()
        {
        }
    }
}
