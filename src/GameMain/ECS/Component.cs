namespace GameMain.ECS
{
    /// <summary>
    /// Integer ids for component kinds. None is 0 and the rest run without gaps from 1 to 39, so
    /// the next new kind takes 40.
    /// </summary>
    public class COMPONENT
    {
        public const int None = 0; // 无
        public const int Property = 1; // 属性
        public const int Event = 2; // 事件
        public const int Base = 3; // 基类
        public const int Ui = 4; // UI
        public const int Ai = 5; // AI
        public const int Body = 6; // 上半身
        public const int Weapon = 7; // 武器
        public const int Hud = 8; // 头顶HUD
        public const int Head = 9; // 头部
        public const int LowerBody = 10; // 下半身
        public const int Shield = 11; // 护盾
        public const int Buff = 12; // Buff
        public const int Camera = 13; // 相机
        public const int Category = 14; // 类别标签
        public const int Collider = 15; // 碰撞体
        public const int Data = 16; // 数据 
        public const int Destroy = 17; // 删除状态 
        public const int Input = 18; // 操控输入 
        public const int Sound = 19; // 声音 
        public const int Transform = 20; // 变换 
        public const int Effect = 21; // 特效 
        public const int Bullet = 22; // 子弹 
        public const int Bounds = 23; // 包围盒 
        public const int Health = 24; // 血量
        public const int Camp = 25; // 阵营
        public const int Exhibition = 26; // 展示用
        public const int Animator = 27; // 动画
        public const int Resource = 28; // 资源组件
        public const int Terrian = 29; // 地形组件
        public const int Goal = 30;    // 目标组件
        public const int Precondition = 31; // 前置条件组件
        public const int PlannerMgr = 32; // Planner
        public const int Actuator = 33; //Actuator
        public const int Result = 34; // Node前置效果组件
        public const int Memory = 35; // 记忆组件
        public const int Brain = 36; // 大脑组件
        public const int StateMachine = 37; // 状态机组件
        public const int AI_StateGoto = 38; 
        public const int AI_StateIdle = 39;
    } // COMPONENT
} // namespace GameMain.ECS
