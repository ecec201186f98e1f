/*
 * Tracks a weapon's magazine and firing settings. CurrentBullets starts full at 30, ConsumeAmmo
 * removes one per call and IsHasAmmo reports whether any remain. Start subscribes to
 * OnReloadFinished so that this event refills the magazine to MaxBullets.
 */
using UnityEngine;
using System.Collections.Generic;
using GameMain.ECS;
using Assets.Scripts;

using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class WeaponComponent : EntityComponent
    {
        public int MaxBullets = 30;
        public int CurrentBullets = 30;
        public int FireDamage = 1;
        public float FireInterval = 0.08f;
        public float FireRange = 500f;
        public float AmmoSpeed = 120;
        public Dictionary<string, AudioClip> AudioClip;
        public AudioClip ShootingAudio;
        public AudioClip ReloadAudio;
        private void Start()
        {
            // The handler returns null because it produces no result. Since it is attached in
            // Start, a reload event raised before Start does not refill the magazine.
            AttachMethod(E_EVT.OnReloadFinished, delegate(object[] arguments) { Reload();
                return null;
            });
        }

        public void Reload()
        {
            ScriptLog.Inst.Log("Reload()");
            // The magazine is set back to full capacity rather than topped up by a fixed amount,
            // so 5 of 30 becomes 30.
            CurrentBullets = MaxBullets;
        }
        public bool IsHasAmmo()
        {
            return CurrentBullets > 0;
        }
        public void ConsumeAmmo()
        {
            CurrentBullets--;
        }
    }
}
