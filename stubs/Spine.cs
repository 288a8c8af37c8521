// Stand-in for the Spine animation runtime (Spine, Spine.Unity): the skeleton keeps its flip and the
// animation keeps the name of the one playing; nothing is animated or drawn. Not Spine's code.
namespace Spine
{
    public class Skeleton
    {
        public bool flipX;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        public string AnimationName;
        public Skeleton skeleton = new Skeleton();
    }
}
