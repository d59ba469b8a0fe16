using TFlex.Model;

namespace J
{
    /// <summary>
    /// A rod operation of the plug-in as the host keeps it (049's rod
    /// operations implement it, e.g. the arc rod answers Arc; G.OperationHelper reads the kind and the rod's objects).
    /// </summary>
    public interface IBendHost
    {
        /// <summary>What the rod is built along (line, arc, spline).</summary>
        G.OperationStatus GetOperationKind();

        /// <summary>The host operation.</summary>
        ModelObject GetOperation();

        /// <summary>The rod's fragment (when it exists), the operation and its coordinate system.</summary>
        ModelObject[] GetDependentObjects();
    }
}
