// Stand-in for Spine's runtime types that the first-commit Spine pieces (src/Spine) only name:
// no skeleton is animated or drawn here, so they carry no members.
namespace Spine
{
    public class Skeleton
    {
    }

    public class AnimationState
    {
    }

    public class AtlasPage
    {
    }

    /// <summary>
    /// An event keyed in a Spine animation.
    /// </summary>
    public class Event
    {
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset
    {
    }

    public class SkeletonRenderer
    {
    }

    public class MeshGenerator
    {
    }
}
