/*
 * Input and output types for FragmentPlacer.Evaluate. A shared base carries the document, the
 * fragment definition, the target selection, the faces and the reverse flag. One subclass adds a
 * target LCS, and the other adds connector information with a reference name and a switch for
 * resolving references. PlacementResult pairs the resulting ModelContext with the flags produced
 * by reference resolution.
 */
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using g;
using SelectionSet = FragmentSelection.SelectionSet;

namespace App.Geometry
{
    /// <summary>
    /// The document and the definition are fixed at construction, while the selection, faces and
    /// reverse flag are set afterwards.
    /// </summary>
    public abstract class PlacementContextBase
    {
        private readonly Document _document;
        private readonly FragmentDefinition _sourceObject;

        protected PlacementContextBase(Document document, FragmentDefinition sourceObject)
        {
            _document = document;
            _sourceObject = sourceObject;
        }

        public Document Document => _document;

        public FragmentDefinition SourceObject => _sourceObject;

        public SelectionSet TargetReference { get; set; }

        public ModelFace StartFace { get; set; }

        public ModelFace EndFace { get; set; }

        public bool IsReversed { get; set; }
    }

    public class PlacementResult
    {
        private readonly ModelContext _placement;
        private readonly PlacementFlags _flags;

        /// <summary>
        /// Results without resolved references carry flags that are both false.
        /// </summary>
        public PlacementResult(ModelContext placement)
            : this(placement, new PlacementFlags(false, false))
        {
        }

        public PlacementResult(ModelContext placement, PlacementFlags flags)
        {
            _placement = placement;
            _flags = flags;
        }

        public ModelContext Placement => _placement;

        public PlacementFlags Flags => _flags;
    }

    public class ConnectorPlacementContext : PlacementContextBase
    {
        private readonly ConnectorInfo _connector;

        public ConnectorPlacementContext(Document document, FragmentDefinition sourceObject, ConnectorInfo connector)
            : base(document, sourceObject)
        {
            _connector = connector;
        }

        public ConnectorInfo Connector => _connector;

        /// <summary>
        /// Names the LCS on the connector fragment that Evaluate looks up; a name with no matching
        /// LCS makes Evaluate throw ArgumentException.
        /// </summary>
        public string ReferenceName { get; set; } = ConnectorNames.DefaultReference;

        /// <summary>
        /// On by default; when off, Evaluate skips reference resolution and returns false flags.
        /// </summary>
        public bool ResolveReferences { get; set; } = true;
    }

    public class LcsPlacementContext : PlacementContextBase
    {
        private readonly LCS _lcs;

        public LcsPlacementContext(Document document, FragmentDefinition sourceObject, LCS lcs)
            : base(document, sourceObject)
        {
            _lcs = lcs;
        }

        public LCS Lcs => _lcs;
    }

    /// <summary>
    /// Holds the two values set by ModelContext.ResolveReferences; both start false.
    /// </summary>
    public class PlacementFlags
    {
        private readonly bool _keepSource;
        private readonly bool _keepTarget;

        public PlacementFlags(bool keepSource, bool keepTarget)
        {
            _keepSource = keepSource;
            _keepTarget = keepTarget;
        }

        public bool KeepSource => _keepSource;

        public bool KeepTarget => _keepTarget;
    }
}
