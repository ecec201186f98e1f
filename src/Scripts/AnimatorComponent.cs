/*
 * Holds per-action clip sequences and bridges an entity to its Unity Animator. AnimationData keeps
 * ordered clip names with a cursor that starts before the first entry, plus the Priority and
 * IsSwitch flags that Equipment reads. AnimatorComponent plays clips on the Animator beside it and
 * turns reload and action callbacks into entity events.
 */
using GameMain.ECS;
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace Scripts {
    [LuaCallCSharp(GenFlag.No)]
    public class AnimationData {
        /// <summary>
        /// A value of -1 means nothing has played yet; NextAnimation pre-increments, so the first
        /// call returns index 0.
        /// </summary>
        private int _CurrentIndex = -1;
        public List<string> _ListAniName = new List<string>();
        /// <summary>
        /// With three names this is true at cursors -1, 0 and 1, and false at 2.
        /// </summary>
        public bool IsHasNext => _CurrentIndex + 1 < _ListAniName.Count;
        public bool IsSwitch;

        public int Priority = 0;

        public AnimationData(int priority, bool isSwitch, params string[] aniNames) {
            Priority = priority;
            IsSwitch = isSwitch;

            foreach (var name in aniNames) _ListAniName.Add(name);
            Reset();
        }

        public bool IsEqualAnimation(string name) {
            // The range guard makes this false before the first NextAnimation and after Reset.
            if (_CurrentIndex < 0 || _CurrentIndex >= _ListAniName.Count)
                return false;

            return _ListAniName[_CurrentIndex] == name;
        }

        public string NextAnimation() {
            _CurrentIndex++;
            return _ListAniName[_CurrentIndex];
        }

        public void Reset() {
            _CurrentIndex = -1;
        }
    }

    public class AnimatorComponent : EntityComponent, IAnimatorComponent {
        public GameObject GunObject { get; set; }
        public bool IsDead { get; set; }
        public Vector3 ForceDirection { get; set; }

        public override void Awake() {
            base.Awake();
        }

        /// <summary>
        ///     Plays on the Animator beside it.
        /// </summary>
        public void CrossFade(string name) {
            // A transition time of zero switches clips instantly.
            GetComponent<Animator>().CrossFade(name, 0f);
        }

        /// <summary>
        ///     换弹结束
        /// </summary>
        private void ReloadFinished() {
            Call(E_EVT.OnReloadFinished);
        }
        
        /// <summary>
        ///     播放动画同时Call的方法
        /// </summary>
        private void PlayAction(string name)
        {
            Call(E_EVT.OnAniPlayActionCallBack, name);
        }
    }
}
