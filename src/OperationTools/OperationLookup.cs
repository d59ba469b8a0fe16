using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace OperationTools
{
    /// <summary>The bolted-connection command's names of 042's G.OperationResolver: a picked operation's bolt fragment and its mark.</summary>
    public static class OperationLookup
    {
        public static G.ResolveStatus Resolve(Operation operation, out Operation related, bool searchNested)
        {
            related = null;
            return G.OperationResolver.A(operation, ref related, searchNested);
        }

        public static J.PickResult CreateMark(Operation operation, BasePoint3D point) => G.OperationResolver.CreatePickResult(operation, point);
    }
}
