/*
 * Five status values, Disabled through Failure, for EM_GOTO_STATE.
 */
namespace Scripts
{
    public enum EM_GOTO_STATE
    {
        Disabled,
        Pulsed,
        Active,
        Success,
        Failure
    }
}
