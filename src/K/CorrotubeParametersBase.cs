using i;
using TFlex.Model.Model3D.Geometry;

namespace K
{
    /// <summary>
    /// What a corrugated tube builder takes from a face request: the target, the two faces and
    /// whether it is active.
    /// </summary>
    public abstract class CorrotubeParametersBase
    {
        public ModelTarget Target { get; private set; }

        public ModelFace PrimaryFace { get; private set; }

        public ModelFace SecondaryFace { get; private set; }

        public bool IsActive { get; private set; }

        public void A(ModelTarget target) => Target = target;

        public void A(ModelFace face) => PrimaryFace = face;

        public void a(ModelFace face) => SecondaryFace = face;

        public void A(bool isActive) => IsActive = isActive;
    }
}
