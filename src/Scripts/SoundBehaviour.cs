/*
 * Plays the given clip on this object's AudioSource, replacing its current clip so that any sound
 * already playing on that source is cut off.
 */
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class SoundBehaviour : MonoBehaviour
    {
        public void OnFrameEvtPlaySound(AudioClip clipObject)
        {
            var audioSource = GetComponent<AudioSource>();
            audioSource.clip = clipObject;
            audioSource.Play();
        }
    }
}
