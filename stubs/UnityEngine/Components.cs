// Stand-in for UnityEngine's plain components that only need to let the code run: Animator (remembers
// the state it was told to play), AudioSource (clip, volume, loop, playing), Renderer, LineRenderer,
// MeshRenderer, Camera.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> _Params = new Dictionary<string, object>();
        public float speed = 1f;
        public bool applyRootMotion;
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
        public void SetInteger(string name, int value) { _Params[name] = value; }
        public void SetTrigger(string name) { _Params[name] = true; }
        public void ResetTrigger(string name) { _Params.Remove(name); }
        public bool GetBool(string name) { return _Params.TryGetValue(name, out object v) && v is bool b && b; }
        public float GetFloat(string name) { return _Params.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public int GetInteger(string name) { return _Params.TryGetValue(name, out object v) && v is int i ? i : 0; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time, spatialBlend;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; time = 0f; }
        public void Stop() { isPlaying = false; time = 0f; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material, sharedMaterial;
        public Material[] materials = new Material[0], sharedMaterials = new Material[0];
        public int sortingOrder;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }
    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] _Positions = new Vector3[2];
        public float startWidth = 1f, endWidth = 1f;
        public Color startColor = Color.white, endColor = Color.white;
        public bool useWorldSpace = true;
        public int positionCount
        {
            get { return _Positions.Length; }
            set { System.Array.Resize(ref _Positions, value); }
        }
        public void SetPosition(int index, Vector3 position) { _Positions[index] = position; }
        public Vector3 GetPosition(int index) { return _Positions[index]; }
        public void SetPositions(Vector3[] positions) { _Positions = (Vector3[])positions.Clone(); }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetVertexCount(int count) { positionCount = count; }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, orthographicSize = 5f;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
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
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, transform.forward); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
    }
}
