/*
 * Sizes a UI crosshair from a scale rate. Each time IsPressed is set to true, ToMaximumSpeed is
 * added to the rate. On every frame, Update adds the negative ToMinimumSpeed, clamps the rate
 * between 0.75 and MaxScale, and applies it to the base size captured in Awake. Repeated presses
 * therefore widen the crosshair, and it shrinks back once presses stop.
 */
using UnityEngine;
using Assets.Scripts;
using XLua;
using GameMain.ECS;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class CrossHairBehaviour : MonoBehaviour
    {
        public float MaxScale = 1.5f;
        public float ToMinimumSpeed = -0.05f;
        public float ToMaximumSpeed = 0.6f;
        public float CurrentScaleRate = 1f;
        
        private float _DefaultScale = 0.75f;
        private RectTransform _RectTransform;
        public const int MaxAmmoCount = 10;
        private Vector2 _DefaultSize;
        public bool IsPressed
        {
            set
            {
                if (value)
                {
                    CurrentScaleRate += ToMaximumSpeed;
                    CurrentScaleRate = Mathf.Max(0, CurrentScaleRate);
                    // This upper clamp uses MaxAmmoCount (10); Update then limits the rate to
                    // MaxScale before it is applied.
                    CurrentScaleRate = Mathf.Min(MaxAmmoCount, CurrentScaleRate);
                }
            }
        }

        public void Awake()
        {
            _RectTransform = gameObject.GetComponent<RectTransform>();
            // The base size is 75% of the rect at Awake, so a rate of 1 sets sizeDelta to 0.75 of
            // the original size.
            _DefaultSize = _RectTransform.rect.size * _DefaultScale;
        }

        private void Update()
        {
            // Example: starting from 1.5 with no presses, the rate goes 1.45, 1.40 and so on,
            // reaching 0.75 after 15 frames.
            CurrentScaleRate += ToMinimumSpeed;
            CurrentScaleRate = Mathf.Max(CurrentScaleRate, _DefaultScale);
            CurrentScaleRate = Mathf.Min(CurrentScaleRate, MaxScale);
            _RectTransform.sizeDelta = _DefaultSize * CurrentScaleRate;
        }
    }
}
