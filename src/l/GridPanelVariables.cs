using App.Utilities;
using L;
using Stairs.Favorites;
using TFlex.Model;

namespace l
{
    /// <summary>
    /// A grating's variables as 013's grid panel reads and writes them: 057's GridVariables under the letter names
    /// 057's version-1 payload also reads them by (BVj..BVM the six sizes, BVm..BVo the five flags), the flags as
    /// BoolFlag (Polarity High is on).
    /// </summary>
    public class GridPanelVariables
    {
        private readonly GridVariables grid;

        public GridPanelVariables(GridVariables grid)
        {
            this.grid = grid;
        }

        public Parameter BVj { get => grid.MainRodThickness; set => grid.MainRodThickness = value; }

        public Parameter BVK { get => grid.FillRodThickness; set => grid.FillRodThickness = value; }

        public Parameter BVk { get => grid.EdgeRodThickness; set => grid.EdgeRodThickness = value; }

        public Parameter BVL { get => grid.MainRodDistance; set => grid.MainRodDistance = value; }

        public Parameter BVl { get => grid.FillRodDistance; set => grid.FillRodDistance = value; }

        public Parameter BVM { get => grid.GridHeight; set => grid.GridHeight = value; }

        public BoolFlag BVm { get => (BoolFlag)grid.GridAsTexture; set => grid.GridAsTexture = (Polarity)value; }

        public BoolFlag BVN { get => (BoolFlag)grid.MainRodsSymmetry; set => grid.MainRodsSymmetry = (Polarity)value; }

        public BoolFlag BVn { get => (BoolFlag)grid.FillRodsSymmetry; set => grid.FillRodsSymmetry = (Polarity)value; }

        public BoolFlag BVO { get => (BoolFlag)grid.MeshSymbol; set => grid.MeshSymbol = (Polarity)value; }

        public BoolFlag BVo { get => (BoolFlag)grid.MeshRotate90; set => grid.MeshRotate90 = (Polarity)value; }
    }
}
