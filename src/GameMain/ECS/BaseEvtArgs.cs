/*
 * Abstract EventArgs base that requires every subclass to implement Clear.
 */
namespace GameMain.ECS
{
    public abstract class BaseEvtArgs : System.EventArgs
    {
        public abstract void Clear();
    }
}
