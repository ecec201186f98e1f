/*
 * Integer property ids, with None as 0 followed by three animation entries.
 */
namespace GameMain.ECS
{
    public class PROPERTY
    {
        public const int None = 0;
        public const int AniIdle = 1; // 待机
        public const int AniAttack = 2; // 攻击
        public const int AniRun = 3; // 跑步
    }
}
