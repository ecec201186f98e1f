/*
 * Models one weapon: its scene objects, its Animator, and named actions mapped to AnimationData
 * sequences. SwitchAction picks a sequence, PlayAnimation starts it, and PlayNextAnimation
 * receives each finished clip's name to advance. _IsPlaying is set by CrossFade and cleared by
 * Reset, SetActive(false) and preempting switches, and it decides whether the priority rules
 * apply.
 */
using GameMain.ECS;
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace Scripts {
    //装备系统
    [LuaCallCSharp(GenFlag.No)]
    public class Equipment {
        private string _ActionName = string.Empty;
        private AnimationData _CurrentAniData = null;
        private Dictionary<string, AnimationData> _DictAniData = new Dictionary<string, AnimationData>();
        public Animator Animator;
        public AnimatorComponent AnimatorComonent;
        public int Index;

        private bool _IsPlaying;

        public bool IsPlaying => _IsPlaying;

        public string Name;
        public GameObject WeaponObject;
        public WeaponComponent WeaponComponent;
        public GameObject MuzzleObject;
        public GameObject BulletObject;
        public GameObject ShootingEffectObject;

        /// <summary>
        /// For a duplicate action name, the first registration is kept and only an error is logged.
        /// </summary>
        public void AddAniData(string actName, AnimationData data) {
            if (!_DictAniData.ContainsKey(actName))
                _DictAniData.Add(actName, data);
            else
                ScriptLog.Inst.Error("Equipment={0} has exist the action={1}", Name, actName);
        }

        public void SetParent(Transform parent) {
            WeaponObject.transform.SetParent(parent, false);
        }

        public void SetActive(bool isActive) {
            // Only deactivation clears the playing flag; activating leaves it unchanged.
            if (!isActive) _IsPlaying = isActive;

            if (WeaponObject != null)
                WeaponObject.SetActive(isActive);
        }

        public bool SwitchAction(string name) {
            if (!_DictAniData.ContainsKey(name))
                return false;

            // Priority matters only while a different action is mid-play, and a lower or equal
            // number wins. Example: while priority 2 plays, a priority 1 or 2 action switches in,
            // and a priority 3 action is refused and logged.
            if (_CurrentAniData != null && _ActionName != name && _IsPlaying) {
                var data = _DictAniData[name];
                if (data.Priority <= _CurrentAniData.Priority) {
                    _CurrentAniData.Reset();
                    _ActionName = name;
                    _CurrentAniData = data;
                    _IsPlaying = false;
                    return true;
                }

                ScriptLog.Inst.Log("SwitchAction {0}'priority={1} < {2}'priority={3}", _ActionName,
                    _CurrentAniData.Priority, name, data.Priority);
                return false;
            }

            // Either nothing is playing or the same name was requested again, so the current
            // sequence is rewound and replaced unconditionally.
            Reset();

            _ActionName = name;
            _CurrentAniData = _DictAniData[_ActionName];
            return true;
        }

        public void CrossFade(string name, float interval = 0.0f) {
            if (Animator != null) {
                _IsPlaying = true;
                Animator.CrossFade(name, interval, 0, 0f);
            }
        }

        public void PlayAnimation() {
            // SwitchAction must have succeeded first; an empty clip name advances the cursor but
            // plays nothing.
            var next = _CurrentAniData.NextAnimation();
            if (next.Length > 0) {
                CrossFade(next);
            }
        }

        public void PlayNextAnimation(string name, Action func = null) {
            // Notifications for clips other than the current one are ignored, so stale callbacks
            // cannot advance the sequence.
            if (!_CurrentAniData.IsEqualAnimation(name))
                return;

            if (_CurrentAniData.IsHasNext) {
                var anim = _CurrentAniData.NextAnimation();
                if (_CurrentAniData.IsSwitch) {
                    SetActive(true);
                    if (func != null) func();
                }

                CrossFade(anim);
            } else {
                SetActive(true);
                Reset();
            }
        }

        public void Reset() {
            _IsPlaying = false;

            if (_CurrentAniData != null)
                _CurrentAniData.Reset();
        }
    }
}
