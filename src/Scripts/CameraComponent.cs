/*
 * Entity component that only holds a Camera reference named FPSCamera.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts
{
    public class CameraComponent : EntityComponent {
        public Camera FPSCamera;
    }
}
