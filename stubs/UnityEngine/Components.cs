// Stand-in for UnityEngine's plain components that only need to let the code run: Animator (remembers
// the state it was told to play), AudioSource (clip, volume, loop, playing), Renderer, LineRenderer,
// Camera.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> _Params = new Dictionary<string, object>();
        public float speed = 1f;
        /// <summary>The last state name given to Play or CrossFade.</summary>
        public string currentState { get; private set; }
        public void Play(string stateName) { currentState = stateName; }
        public void Play(string stateName, int layer) { currentState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { currentState = stateName; }
        public void SetBool(string name, bool value) { _Params[name] = value; }
        public void SetFloat(string name, float value) { _Params[name] = value; }
        public float GetFloat(string name) { return _Params.TryGetValue(name, out object v) && v is float f ? f : 0f; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; time = 0f; }
        public void Stop() { isPlaying = false; time = 0f; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] _Positions = new Vector3[2];
        public float startWidth = 1f, endWidth = 1f;
        public int positionCount
        {
            get { return _Positions.Length; }
            set { System.Array.Resize(ref _Positions, value); }
        }
        public void SetPosition(int index, Vector3 position) { _Positions[index] = position; }
        public Vector3 GetPosition(int index) { return _Positions[index]; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class Camera : Behaviour
    {
        public float depth;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }
}
