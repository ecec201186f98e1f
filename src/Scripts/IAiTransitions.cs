/*
 * Contract for a prioritized transition check that returns a Type for a given state.
 */
namespace Scripts
{
    public interface IAiTransitions
    {
        System.Type CheckTransition(IAiState state);
        int          GetPriority();
    }
}
