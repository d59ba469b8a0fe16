using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace BoltVariables
{
    /// <summary>
    /// The slotted-hole array of a placed bolt fragment (in the slotted-hole panel
    /// of the bolt properties window): its mode, counts (horizontal, vertical, on the circle),
    /// insert position, "all distances identical" flags, the horizontal and vertical distances, its hole,
    /// rotation, pitch-circle diameter, and the edge distances (horizontal and vertical).
    /// </summary>
    public class LongholeArrayData
    {
        private BoltEnums.BoltArrayMode mode = BoltEnums.BoltArrayMode.Linear;
        private int countH = 2;
        private int countV = 2;
        private int countC = 3;
        private readonly BoltLayouts.AlignmentSetting insertPosition = new BoltLayouts.AlignmentSetting();
        private BoltEnums.FlagState identicalH = BoltEnums.FlagState.On;
        private BoltEnums.FlagState identicalV = BoltEnums.FlagState.On;
        private readonly List<Parameter> distancesH = Enumerable.Range(0, 7).Select(_ => new Parameter(100d)).ToList();
        private readonly List<Parameter> distancesV = Enumerable.Range(0, 7).Select(_ => new Parameter(100d)).ToList();
        private readonly LongholeSettings hole = new LongholeSettings();
        private readonly Parameter rotation = new Parameter(0d);
        private readonly Parameter circleDiameter = new Parameter(100d);
        private readonly Parameter edgeH = new Parameter(40d);
        private readonly Parameter edgeV = new Parameter(40d);

        public BoltEnums.BoltArrayMode GetMode() => this.mode;

        public int GetHorizontalCount() => this.countH;

        public int GetVerticalCount() => this.countV;

        public int GetCircleCount() => this.countC;

        /// <summary>Sets the counts: horizontal, vertical, on the circle.</summary>
        public void SetCounts(int horizontal, int vertical, int circular)
        {
            this.countH = horizontal;
            this.countV = vertical;
            this.countC = circular;
        }

        public BoltLayouts.AlignmentSetting GetInsertPosition() => this.insertPosition;

        public BoltEnums.FlagState GetHorizontalIdentical() => this.identicalH;

        public BoltEnums.FlagState GetVerticalIdentical() => this.identicalV;

        public List<Parameter> GetHorizontalDistances() => this.distancesH;

        public List<Parameter> GetVerticalDistances() => this.distancesV;

        public LongholeSettings GetHole() => this.hole;

        public Parameter GetRotation() => this.rotation;

        public Parameter GetCircleDiameter() => this.circleDiameter;

        public Parameter GetHorizontalEdgeDistance() => this.edgeH;

        public Parameter GetVerticalEdgeDistance() => this.edgeV;
    }
}
