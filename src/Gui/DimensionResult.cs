namespace Gui
{
    /// <summary>
    /// An anchor plate picked in the model (AngleHelper.Resolve, the manipulator's plate step): the plate's fragment and
    /// the configuration it was made with (004's settings read back from its variables), as the railing keeps a post's
    /// plate (J.BendOperation).
    /// </summary>
    public class DimensionResult
    {
        public DimensionResult(TFlex.Model.Model3D.Fragment3D fragment, J.BendOperation dimension)
        {
            Fragment = fragment;
            this.dimension = dimension;
        }

        private readonly J.BendOperation dimension;

        public TFlex.Model.Model3D.Fragment3D Fragment { get; }

        public J.BendOperation GetDimension() => dimension;
    }
}
