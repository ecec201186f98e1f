/*
 * Rotates the object from mouse input on non-mobile platforms. The MouseX mode turns the yaw step
 * by step, the MouseY mode keeps its own clamped pitch and writes it into the local angles, and
 * the combined mode does both in one assignment.
 */
using GameMain.ECS;
using UnityEngine;
using XLua;
namespace Scripts
{

    [LuaCallCSharp(GenFlag.No)]
    public class MouseLookComponent : EntityComponent
    {
        public enum RotationAxes
        {
            MouseXAndY = 0,
            MouseX = 1,
            MouseY = 2

        }

        public RotationAxes axes = RotationAxes.MouseX;
        public float sensitivityHor = 3f;
        public float sensitivityVert = 3f;
        public float minimumVert = -45.0f;
        public float maximumVert = 45.0f;
        public Vector2 Angle;
        /// <summary>
        /// The pitch is accumulated here and is never read back from the transform, so the first
        /// MouseY frame replaces whatever pitch the object already had.
        /// </summary>
        private float _rotationX = 0;
        void Start()
        {
            Rigidbody body = GetComponent<Rigidbody>();

            // Freezing rotation stops the physics engine from turning the object against the
            // mouse.
            if (body != null)
                body.freezeRotation = true;
        }

        void Update()
        {
            if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
            {
                Vector2 angle = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));

                _LookAt(angle);
            }
        }

        void _LookAt(Vector2 angle)
        {
            if (axes == RotationAxes.MouseX)
            {
                transform.Rotate(0, angle.x * sensitivityHor, 0);
            }
            else if (axes == RotationAxes.MouseY)
            {
                _rotationX += angle.y * sensitivityVert;
                // For example, a pitch of 40 plus a mouse Y of 3 × 3 gives 49, which is clamped to
                // 45.
                _rotationX = Mathf.Clamp(_rotationX, minimumVert, maximumVert);

                // Roll is forced to 0.
                transform.localEulerAngles = new Vector3(_rotationX, transform.localEulerAngles.y, 0);
            }
            else
            {
                float rotationY = transform.localEulerAngles.y + angle.x * sensitivityHor;

                _rotationX += angle.y * sensitivityVert;
                _rotationX = Mathf.Clamp(_rotationX, minimumVert, maximumVert);

                transform.localEulerAngles = new Vector3(_rotationX, rotationY, 0);
            }
        }
    }
}
