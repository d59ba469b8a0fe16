using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using VectorMath = App.Config.VectorMath;

namespace E
{
    /// <summary>
    /// 006's name for the static model helper whose readable form is 056's App.Config.VectorMath (the same lookups of
    /// a fragment's coordinate systems, nodes and paths, the same vector tests): its short names (A/a/B/C/D, by
    /// their arguments) and the readable ones 006 calls, each pointed at 056's member.
    /// </summary>
    public static class ConnectorLookup
    {
        /// <summary>Whether a connector key names a part (the dialog shows its angle, else a hint): set, and not the
        /// settings' "none" key (BendConstants.adQ, a new Tint's key).</summary>
        public static bool Contains(string key) => !string.IsNullOrEmpty(key) && key != Gui.BendConstants.adQ;

        /// <summary>The connectors of a (profile's) document: the names of its coordinate systems (056's FindLcsList of
        /// the document, every name); none when it has none.</summary>
        public static App.Naming.ModelData Find(Document document) =>
            new App.Naming.ModelData(VectorMath.FindLcsList(document, string.Empty)?.ConvertAll(lcs => lcs.Name));

        /// <summary>A path along the model edge (056's CreatePathFromEdge).</summary>
        public static Path3D A(BaseEdge edge, Document document, bool auxiliary, bool regenerate) => VectorMath.CreatePathFromEdge(edge, document, auxiliary, regenerate);

        /// <summary>Each edge of the path as a path of its own (the bend builder's GetFilteredPaths splits a picked path
        /// so): 056's SplitPath, whose two flags the edges' paths are made with.</summary>
        public static List<Path3D> A(Path3D path, Document document, bool clearOldObjects, bool includeNestedModels) => VectorMath.SplitPath(path, document, clearOldObjects, includeNestedModels);

        /// <summary>Whether the direction is vertical (the bend builder keeps the split paths whose first edge is not:
        /// the rails, not the posts).</summary>
        public static bool a(BaseDirection direction) => VectorMath.IsVertical(direction);

        /// <summary>
        /// The two lengths the bend builder writes on a part it placed between two edge crossings (its nominal and actual
        /// length variables): the actual length is the part's length as handed (document units); the nominal one its run
        /// along the coordinate system's X axis, the line the crossings were found on (the same units: the part's length
        /// times the share of its direction along that axis). A part without length, or without the axis, gives both as handed.
        /// </summary>
        public static void MeasureSpan(Fragment3D fragment, LCS lcs, string placeId, BasePoint3D start, BasePoint3D end, double length, ref double nominalLength, ref double actualLength)
        {
            actualLength = length;
            nominalLength = length;
            if (start == null || end == null || lcs?.Geometry?.DirectionX == null)
                return;
            Direction along = end - start;
            if (along.Length < 1E-12)
                return;
            nominalLength = length * System.Math.Abs(along.NormalizedVector() * new Direction(lcs.Geometry.DirectionX).NormalizedVector());
        }

        /// <summary>The reference coordinate system the fragment's coordinate system stands for.</summary>
        public static ReferenceLCS A(LCS lcs) => VectorMath.GetReferenceLcs(lcs);

        /// <summary>The scalar product of two directions.</summary>
        public static double A(BaseDirection first, BaseDirection second) => VectorMath.Dot(first, second);

        public static double ScalarProduct(BaseDirection first, BaseDirection second) => VectorMath.Dot(first, second);

        /// <summary>The fragment's coordinate systems whose names hold the name.</summary>
        public static List<LCS> a(Fragment3D fragment, string name) => VectorMath.FindLcsList(fragment, name);

        public static List<LCS> FindLcs(Fragment3D fragment, string name) => VectorMath.FindLcsList(fragment, name);

        /// <summary>The point of a picked object (a node, a vertex, a coordinate system).</summary>
        public static ModelPoint3D a(ModelObject modelObject, Document document) => VectorMath.GetPoint(modelObject, document);

        public static ModelPoint3D GetPoint(ModelObject modelObject, Document document) => VectorMath.GetPoint(modelObject, document);

        /// <summary>The sheet part a picked object is or belongs to, with its frame (056's FindBinding: the point under the
        /// screen position x, y picked on it when asked; its parents searched when asked), as the railing's anchor; null for none.</summary>
        public static e.FragmentHolder Find(ModelObject modelObject, bool pickPoint, bool searchParents, int x, int y) => VectorMath.FindBinding(modelObject, pickPoint, searchParents, x, y);

        /// <summary>Whether two directions are parallel (either way round).</summary>
        public static bool B(BaseDirection first, BaseDirection second) => VectorMath.IsParallel(first, second);

        public static bool IsParallel(BaseDirection first, BaseDirection second) => VectorMath.IsParallel(first, second);

        public static bool IsEqual(BaseDirection first, BaseDirection second, double tolerance) => VectorMath.IsEqual(first, second, tolerance);

        public static double AngleBetween(BaseDirection first, BaseDirection second) => VectorMath.AngleBetween(first, second);

        /// <summary>The first fragment the predicate accepts: the object itself, the fragments under it, its parents when asked
        /// (056's FindFragment; visited collects the objects passed).</summary>
        public static Fragment3D A(TFlex.Model.ModelObject modelObject, bool searchParents, System.Func<Operation, bool> predicate, List<TFlex.Model.ModelObject> visited) => VectorMath.FindFragment(modelObject, searchParents, predicate, visited);

        /// <summary>The fragment's node of that name.</summary>
        public static Node3D C(Fragment3D fragment, string name) => VectorMath.FindNode(fragment, name);

        public static Node3D FindNode(Fragment3D fragment, string name) => VectorMath.FindNode(fragment, name);

        public static List<ReferenceNode3D> FindReferenceNodes(Fragment3D fragment, string name) => VectorMath.FindNodes(fragment, name);

        /// <summary>The fragment's path of that name.</summary>
        public static Path3D D(Fragment3D fragment, string name) => VectorMath.FindPath(fragment, name);

        public static Path3D FindPath(Fragment3D fragment, string name) => VectorMath.FindPath(fragment, name);

        /// <summary>
        /// Whether the point lies on the line through the segment's two end points (within 1E-05): the path builder moves
        /// a segment's end to the end of the joint between two segments that lies on that segment's line.
        /// </summary>
        public static bool IsOnLine(BasePoint3D start, BasePoint3D end, BasePoint3D point)
        {
            if (start == null || end == null || point == null)
                return false;
            Direction along = end - start;
            double length = System.Math.Sqrt(along.X * along.X + along.Y * along.Y + along.Z * along.Z);
            Direction offset = point - start;
            if (length < 1e-12)
                return System.Math.Sqrt(offset.X * offset.X + offset.Y * offset.Y + offset.Z * offset.Z) < 1e-05;
            double cx = offset.Y * along.Z - offset.Z * along.Y;
            double cy = offset.Z * along.X - offset.X * along.Z;
            double cz = offset.X * along.Y - offset.Y * along.X;
            return System.Math.Sqrt(cx * cx + cy * cy + cz * cz) / length < 1e-05;
        }

        /// <summary>
        /// The profile a part's fragment names by its variables with the suffix (a part's profile as the settings read it
        /// back: J.ParameterValue.A, 056's ProfileElement.CreateFromFragment), with the fragment's material; null when the
        /// catalogue holds none of it. The number is the angle the caller sets beside the profile; the profile itself
        /// carries none.
        /// </summary>
        public static J.ParameterValue FindProfile(Fragment3D fragment, string suffix, double angle, D.DisplaySettings settings)
            => J.ParameterValue.A(fragment, settings, suffix);

        /// <summary>
        /// The profile a part's document names by its variables with the suffix (category, type name and title, the
        /// names J.ParameterValue.GetVariables writes), looked up in the catalogue; null when it holds none of them. The number is
        /// the angle the caller sets beside the profile.
        /// </summary>
        public static J.ParameterValue FindProfile(Document document, string suffix, double angle, D.DisplaySettings settings)
        {
            if (document == null || settings?.Repository == null)
                return null;
            string category = global::a.DocumentHelper.GetVariableText(document, Localization2.ResourceStrings.CategoryVariable() + suffix);
            string typeName = global::a.DocumentHelper.GetVariableText(document, Localization2.ResourceStrings.TypeNameVariable() + suffix);
            string title = global::a.DocumentHelper.GetVariableText(document, App.Config.FragmentHelper.LookupKey028 + suffix);
            if (string.IsNullOrWhiteSpace(category) || string.IsNullOrEmpty(typeName))
                return null;
            Status.SteelSection section = App.Fragments.ProfileCatalog.Find(settings.Repository, typeName, category, title);
            return section == null ? null : new J.ParameterValue(section, string.Empty);
        }
    }
}
