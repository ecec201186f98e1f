/*
 * Moves a character through its CharacterController. On Android and iPhone, Direction is set from
 * outside (for example by a joystick) and is scaled by moveSpeed and SpeedRate. On other platforms
 * it is read from the Horizontal, Vertical and Jump inputs. _Update clamps the horizontal speed,
 * adds a vertical speed for gravity or a jump, and then moves the controller by the per-frame
 * displacement in world space.
 */
using GameMain.ECS;
using UnityEngine;
using XLua;
namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class FPSInputComponent : EntityComponent
    {

        public float SpeedRate=1;
        public float moveSpeed = 5.0f;
        public float rotSpeed = 15.0f;
        public float jumpSpeed = 15.0f;
        public float gravity = -9.8f;
        public float terminalVelocity = -20.0f;
        /// <summary>
        /// This small downward speed is used while grounded, which keeps the controller pressed to
        /// the floor.
        /// </summary>
        public float DefaultFallDownSpeed = -1.5f;
        public float pushForce = 3.0f;
        float _vertSpeed;
        ControllerColliderHit _contact;
        CharacterController _CharController;

        public Vector3 Direction;//移动的方向 键盘 或者 摇杆 输入的方向
        /// <summary>
        /// On mobile, a jump request stays set until the character is grounded and uses it. On
        /// desktop it is overwritten every frame by GetButtonDown.
        /// </summary>
        public bool IsJump;//是否跳动跳起
        void Start()
        {
            _vertSpeed = DefaultFallDownSpeed;
            // The object needs a CharacterController; Start overwrites its size and step settings.
            _CharController = GetComponent<CharacterController>();
            //初始化_CharController
            _CharController.slopeLimit = 45.0f;
            _CharController.stepOffset = 0.3f;
            _CharController.skinWidth = 0.08f;
            _CharController.minMoveDistance = 0.001f;
            _CharController.center = new Vector3(0, .9f, 0);
            _CharController.radius = .5f;
            _CharController.height = 1.8f;
        }

        void Update()
        {
            //手机设备和Android
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                //摇杆输入控制方向
                _Update(Direction * moveSpeed * SpeedRate);
            }
            else
            {
                IsJump = Input.GetButtonDown("Jump");
                Direction = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
                // SpeedRate is not applied on desktop.
                float leftRightDelta = Input.GetAxis("Horizontal") * moveSpeed;
                float fwdRevDelta = Input.GetAxis("Vertical") * moveSpeed;

                //把键盘方向信息归整成三维vector3
                Vector3 movement = new Vector3(leftRightDelta, 0, fwdRevDelta);

                _Update(movement);
            }
        }

        /// <summary>
        /// 以移动的速度的方向进行移动 
        /// </summary>
        /// <param name="movement"></param>
        void _Update(Vector3 movement)
        {
            //移动限制
            movement = Vector3.ClampMagnitude(movement, moveSpeed);

            // The ground test only runs while the vertical speed is below zero. So after a jump
            // the character rises under gravity until the speed turns negative, and a hit counts
            // only when it is within 1 unit below the pivot.
            bool hitGround = false;
            RaycastHit hit;
            if (_vertSpeed < 0 && Physics.Raycast(transform.position, Vector3.down, out hit))
            {
                hitGround = hit.distance <= 1f;//如果小于1就返回true
            }

            if (hitGround)
            {
                if (IsJump)
                {
                    _vertSpeed = jumpSpeed;
                    IsJump = false;
                }
                else
                {
                    _vertSpeed = DefaultFallDownSpeed;
                }
            }
            else
            {
                // Gravity is multiplied by 5, which gives -49 per second. A jump speed of 15
                // therefore falls to zero in about 0.31 s, and falling is capped at -20.
                _vertSpeed += gravity * 5 * Time.deltaTime;//下落的速度每一帧都在×
                if (_vertSpeed < terminalVelocity)
                {
                    _vertSpeed = terminalVelocity;//限制下落的最快的速度
                }
            }
            movement.y = _vertSpeed;
            movement *= Time.deltaTime;
            // The input is in local space, so forward follows the character's facing.
            movement = transform.TransformDirection(movement);//方向统一
            _CharController.Move(movement);
        }

        void OnControllerColliderHit(ControllerColliderHit hit)
        {
            _contact = hit;

            Rigidbody body = hit.collider.attachedRigidbody;
            if (body != null && !body.isKinematic)
            {
                // This pushes only non-kinematic bodies, setting their velocity along the
                // controller's move direction.
                body.velocity = hit.moveDirection * pushForce;
            }
        }

    }
}
