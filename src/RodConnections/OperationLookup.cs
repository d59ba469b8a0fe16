using System;
using System.Linq;
using a;
using D;
using J;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace RodConnections
{
    /// <summary>What a picked operation is for the rod-connection commands: nothing, a fragment, one in an assembly or in a fragment (042's G.ResolveStatus: Found, Group).</summary>
    public enum SelectResult
    {
        None,
        Found,
        FoundInAssembly,
        FoundInFragment
    }

    /// <summary>
    /// A picked operation as the rod-connection commands (MarkingCommand) classify it and the rod end it gives: 042's
    /// G.OperationResolver for the kind (as 040's OperationTools.OperationLookup calls it), and the rod's axis from its
    /// start and end LCSs (e.LcsNames rw, rX: the axis e.AlignmentFactory reads), its profile the catalogue item its
    /// description names (the abbreviation, name and standard the builder writes a fragment's catalogue part under).
    /// </summary>
    public static class OperationLookup
    {
        public static SelectResult Classify(Operation operation, ref Operation related, bool searchNested)
        {
            G.ResolveStatus status = G.OperationResolver.A(operation, ref related, searchNested);
            switch (status)
            {
                case G.ResolveStatus.Found:
                    return SelectResult.Found;
                case G.ResolveStatus.Group:
                    return SelectResult.FoundInAssembly;
                default:
                    return SelectResult.None;
            }
        }

        /// <summary>The picked rod's end (the rod, its profile, its axis, the point picked); null when the operation is no rod fragment with an axis.</summary>
        public static ConnectionEnd FindConnectionEnd(Operation operation, DecorationService repository, BasePoint3D point)
        {
            Fragment3D fragment = operation as Fragment3D;
            if (fragment == null)
                return null;
            LCS start = e.FragmentOps.A(fragment, e.LcsNames.rw);
            LCS end = e.FragmentOps.A(fragment, e.LcsNames.rX);
            if (start == null || end == null)
                return null;
            string abbreviation = ParameterWriter.GetValue(fragment, e.ParameterNames.Abbreviation);
            string name = ParameterWriter.GetValue(fragment, e.ParameterNames.Name);
            string standard = ParameterWriter.GetValue(fragment, e.ParameterNames.Standard);
            CatalogItem profile = repository?.FindCatalogItem(p => p.Description != null && p.Description.Name == name && p.Description.Abbreviation == ConnectionCalculator.NormalizeSeparators(abbreviation) && p.Description.Standard == standard);
            return new ConnectionEnd(fragment, profile, start.Geometry.Origin, end.Geometry.Origin, point);
        }
    }

    /// <summary>Whether a pick lies on a fragment: the picked face's (or object's) owner is the fragment.</summary>
    public static class TopologyLinkChecker
    {
        public static bool IsLinked(ModelObject picked, Fragment3D fragment)
        {
            ModelObject owner = picked is TopolReference reference ? reference.Topol?.Owner : picked;
            return fragment != null && owner == fragment;
        }
    }
}
