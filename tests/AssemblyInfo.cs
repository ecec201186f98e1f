using Xunit;

// The game runs on one main thread with static singletons (GameContext, Entry, the Unity host).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
