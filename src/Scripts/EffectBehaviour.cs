/*
 * Hands a pooled effect object back to EffectCreator, keyed by its name, once it has existed for
 * more than 2.5 seconds of scaled game time. The start time is reset in Awake, Start and OnEnable,
 * so an object taken again from the pool gets a fresh 2.5 s each time it is reactivated.
 */
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class EffectBehaviour : MonoBehaviour
    {
        public const float LIFE_TIME = 2.5f;

        private float _CurrentTime;
        private void Awake()
        {
            _CurrentTime = Time.time;
        }

        void Start()
        {
            _CurrentTime = Time.time;
        }

        private void OnEnable()
        {
            _CurrentTime = Time.time;

        }

        // Update is called once per frame
        void Update()
        {
            if (Time.time - _CurrentTime > LIFE_TIME)
            {
                EffectCreator.Recycle(this.name, gameObject);
                // If the object stays active after Recycle, this reset stops it from being handed
                // back again on the next frame.
                _CurrentTime = Time.time;
            }
        }
    }
}
