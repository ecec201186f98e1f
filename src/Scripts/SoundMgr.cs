/*
 * Sound manager exposed to Lua that plays effects and background music from a sound asset bundle.
 * Init reads the enable flags and volume ratios from PlayerPrefs. LoadBundle must finish before
 * anything plays, because clips are loaded from the bundle on first use and then cached by name.
 * Two AudioSources, one for effects and one for music, are added lazily to the Entry object.
 * Setting a flag or a ratio saves it to PlayerPrefs at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace Scripts {
    /// <summary>
    /// 声音管理类
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class SoundMgr : MonoBehaviour{
        private float _bgmVolumeRatio       = 1;
        private float _soundVolumeRatio     = 1;
        private bool _bgmEnable = true;
        private bool _soundEnable = true;
        private Dictionary<string, AudioClip> _dicAudio = new Dictionary<string, AudioClip>();
        /// <summary>
        /// PlayerPrefs keys; flags are stored as 1 or 0 and ratios as floats.
        /// </summary>
        private readonly string BGMEnable = "BGMEnable";
        private readonly string SoundEnable = "SoundEnable";
        private readonly string BGMVolumeRatio = "BGMVolumeRatio";
        private readonly string SoundVolumeRatio = "SoundVolumeRatio";

        private AudioSource _soundSource;
        private AudioSource soundSource {
            get {
                // Unity's null check also treats a destroyed component as missing, so a new
                // AudioSource is added if the old one was removed.
                if (!_soundSource)
                    _soundSource = Entry.Inst.gameObject.AddComponent<AudioSource>();
                return _soundSource;
            }
        }

        private AudioSource _bgmSource;
        private AudioSource bgmSource {
            get {
                // A separate source lets music keep looping while effects replace one another on
                // soundSource, where each new effect cuts off the one still playing.
                if (!_bgmSource)
                    _bgmSource = Entry.Inst.gameObject.AddComponent<AudioSource>();
                return _bgmSource;
            }
        }

        private AssetBundle _bundle;

        public void Init(){
            // Missing keys default to enabled and full volume.
            _bgmEnable =PlayerPrefs.GetInt(BGMEnable, 1) == 1;
            _soundEnable = PlayerPrefs.GetInt(SoundEnable, 1) == 1;
            _bgmVolumeRatio = PlayerPrefs.GetFloat(BGMVolumeRatio, 1);
            _soundVolumeRatio = PlayerPrefs.GetFloat(SoundVolumeRatio, 1);
        }

        public void LoadBundle(Action finishCall){
            // Progress goes to the loading panel with fCount 3, which LoadingAt stores in
            // slotProgress[2]; finishCall runs only after _bundle is set.
            Assist.LoadAssetBundleAsync(Assist.SandBoxPath + "sound.unity3d", OnLoadProgress,
                (path, assetbundle, user) => {
                    _bundle = (assetbundle as AssetBundle);
                    finishCall?.Invoke();
                }, null);
        }

        private void OnLoadProgress(string path, float progress, string s){
            LoadingPanel.Inst.LoadingAt(progress,3,path);
        }

        public void PlaySound(string name){
            if (!_soundEnable)
                return;
            PlayInner(soundSource, name, false, soundVolumeRatio);
        }

        public void PlayBgMusic(){
            if (!_bgmEnable)
                return;
            // Music always uses the clip named bgmusic and loops.
            PlayInner(bgmSource, "bgmusic", true, bgmVolumeRatio);
        }

        private void PlayInner(AudioSource source, string name, bool isLoop, float volume){
            // Names map to Assets/Res/Sound/<name>.mp3, so PlaySound("click") loads
            // Assets/Res/Sound/click.mp3 from the bundle once and reuses the cached clip
            // afterwards.
            if (_dicAudio.ContainsKey(name))
                DoPlay(source, _dicAudio[name],isLoop,volume);
            else{
                string path = $"Assets/Res/Sound/{name}.mp3";
                // Requires LoadBundle to have completed, since _bundle is null before that.
                AudioClip clip= _bundle.LoadAsset<AudioClip>(path);
                _dicAudio.Add(name,clip);
                DoPlay(source,clip,isLoop,volume);
            }
        }

        private void DoPlay(AudioSource source, AudioClip clip,bool isLoop,float volume = 1){
            if(source==null)
                return;
            source.clip = clip;
            // Volume is applied per call, so a changed ratio takes effect on the next play, not on
            // a sound already playing.
            source.volume = volume;
            source.loop = isLoop;
            source.Play();
        }

        public bool soundEnable {
            get { return _soundEnable; }
            set {
                _soundEnable = value;
                PlayerPrefs.SetInt(SoundEnable, value ? 1 : 0);
            }
        }

        public bool bgmEnable{
            get { return _bgmEnable; }
            set{
                _bgmEnable = value;
                PlayerPrefs.SetInt(BGMEnable, value ? 1 : 0);
                // Turning music on restarts bgmusic from the beginning; turning it off stops the
                // music source, adding one first if none exists yet.
                if (_bgmEnable)
                    PlayBgMusic();
                else
                    bgmSource.Stop();
            }
        }

        public float soundVolumeRatio{
            get { return _soundVolumeRatio; }
            set{
                _soundVolumeRatio = value;
                // Saved at once; the effect source keeps its old volume until the next PlaySound
                // call.
                PlayerPrefs.SetFloat(SoundVolumeRatio, value);
            }
        }

        public float bgmVolumeRatio{
            get { return _bgmVolumeRatio; }
            set{
                _bgmVolumeRatio = value;
                // Saved at once; looping music keeps its old volume until PlayBgMusic runs again.
                PlayerPrefs.SetFloat(BGMVolumeRatio, value);
            }
        }
    }
}
