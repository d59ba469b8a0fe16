using TFlex.Model.Model3D;

namespace App.Codes
{
    /// <summary>
    /// What an operation picked in the model is, as the fill command asks it:
    /// 042's OperationHelper, whose result ProcessOperation reads, under the command's kinds: a fragment (found, or
    /// nested), a body (a beam), a sheet (a plate, a sandwich panel, a coating) or a path (a line, arc or spline rod).
    /// </summary>
    internal static class SelectionRules
    {
        public static SelectionResult Check(Operation operation, ref Operation source, bool searchNested)
        {
            switch (G.OperationHelper.A(operation, ref source, searchNested))
            {
                case G.OperationStatus.Found:
                case G.OperationStatus.NestedFragment:
                    return SelectionResult.Fragment;
                case G.OperationStatus.Beam:
                case G.OperationStatus.LinearRodsArray:
                    return SelectionResult.Body;
                case G.OperationStatus.Plane:
                case G.OperationStatus.SandwichPanels:
                case G.OperationStatus.Coating:
                    return SelectionResult.Sheet;
                case G.OperationStatus.Line:
                case G.OperationStatus.Arc:
                case G.OperationStatus.Spline:
                    return SelectionResult.Path;
                default:
                    return SelectionResult.None;
            }
        }
    }
}
