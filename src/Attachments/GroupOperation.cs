using J;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Attachments
{
    /// <summary>
    /// A pick on a group of the plug-in's fragments: it wraps the pick of the group's inner fragment. Its node carries
    /// the reference name ahE (a hidden string: the accessor returns its own name).
    /// </summary>
    public class GroupOperation : PickResult
    {
        private readonly PickResult inner;

        public GroupOperation(PickResult inner, BasePoint3D point) : base(inner?.Fragment, point)
        {
            this.inner = inner;
        }

        public static string ahE => nameof(ahE);

        /// <summary>The pick of the inner fragment.</summary>
        public PickResult GetInner() => inner;
    }
}
