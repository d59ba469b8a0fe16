using System.Collections.Generic;
using App.Geometry;
using App.Parameters;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace g
{
    /// <summary>
    /// One placed fragment as the placer keeps it: its builder, the linked secondary copy, the
    /// connector part it sits on, the faces and operation it is bound to, and the placement with the
    /// objects of its last build.
    /// </summary>
    public class ModelContext
    {
        /// <summary>
        /// The fragment's top coordinate system and its centre node, by name.
        /// </summary>
        public static readonly string TopLcsId = nameof(TopLcsId);

        public static readonly string CenterNodeId = nameof(CenterNodeId);

        public ModelContext(FragmentBuilder fragment, FragmentDefinition definition, ConnectorInfo connector, ModelFace startFace, ModelFace endFace)
        {
            Fragment = fragment;
            Connector = connector;
            StartFace = startFace;
            EndFace = endFace;
            Parameters = definition?.Parameters;
            Variables = fragment?.Fragment?.GetVariables();
        }

        public FragmentBuilder Fragment { get; }

        public FragmentBuilder LinkedFragment { get; set; }

        public ConnectorInfo Connector { get; }

        public ModelFace StartFace { get; set; }

        public ModelFace EndFace { get; set; }

        public ParameterSet Parameters { get; set; }

        public ICollection<FragmentVariableValue> Variables { get; set; }

        public Operation BaseOperation { get; set; }

        public List<ModelFace> AdditionalFaces { get; set; }

        public bool IsLinked { get; set; }

        public PlacementOperation Placement { get; set; }

        public bool Result { get; set; }

        public ModelObject[] ResultObjects { get; set; }

        /// <summary>
        /// Tells whether the placed fragment (source) and the connector part (target) each have the
        /// reference coordinate system of that name, and so keep their link to each other.
        /// </summary>
        public void ResolveReferences(Document document, string referenceName, ref bool keepSource, ref bool keepTarget)
        {
            keepSource = App.Controls.FragmentExtensions.FindLcs(Fragment?.Fragment, referenceName) != null;
            keepTarget = App.Controls.FragmentExtensions.FindLcs(Connector?.Fragment as Fragment3D, referenceName) != null;
        }
    }
}
