namespace Telvatra
{
    public interface IBrain
    {
        /// <summary>
        /// The brain's memory; its world state holds what the agent knows, e.g. "startPosition".
        /// </summary>
        Memory GetMemory();
    }
}
