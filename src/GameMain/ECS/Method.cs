namespace GameMain.ECS
{
    /// <summary>
    /// Integer ids for declared methods. 0 means none.
    /// </summary>
    public class METHOD
    {
        public const int None = 0;
        public const int OnBodyChanged = 1;
        public const int OnTransformChanged = 2;
        public const int OnWeaponChanged = 3;
        public const int OnAttachCapsuleCollider = 4;
    }
}
