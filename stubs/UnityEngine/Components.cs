// Stand-in for UnityEngine's plain components that only need to let the code run: Animator (remembers
// the state it was told to play), AudioSource (clip, volume, loop, playing), LineRenderer, Camera.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>The last state name given to CrossFade.</summary>
        public string currentState { get; private set; }
        public void CrossFade(string stateName, float transitionDuration) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { currentState = stateName; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public class LineRenderer : Component
    {
        readonly Vector3[] _Positions = new Vector3[2];
        public float startWidth = 1f, endWidth = 1f;
        public void SetPosition(int index, Vector3 position) { _Positions[index] = position; }
        public Vector3 GetPosition(int index) { return _Positions[index]; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class Camera : Behaviour
    {
    }
}
