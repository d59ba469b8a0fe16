using System.Linq;
using App.ExternalImport;
using App.Geometry;
using App.Parameters;
using D;
using l;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using ModelObjectInfo = Status.SteelSection;

namespace App.FragmentModel
{
    /// <summary>
    /// The converter's operation factory: every operation places the plug-in's fragment through
    /// 015's placer (IFaceEvaluator), which creates it at the coordinate system and writes its
    /// definition's parameters into its variables. A profile's dimensions and name become the
    /// definition's width, height, thickness and tag; a profile operation adds its offsets, its
    /// flip and the length it runs; a profile along a path is placed at the path's start.
    /// </summary>
    internal class OperationFactory : IOperationFactory
    {
        private readonly IFaceEvaluator placer;

        public OperationFactory(IFaceEvaluator placer)
        {
            this.placer = placer;
        }

        public ExternalImport.Placement Create(LcsPlacementContext context) => new ExternalImport.Placement(placer, context);

        public OperationResult Create(ProfileOperationBuilder builder)
        {
            FragmentDefinition definition = Define(builder.Descriptor.GetProfile());
            definition.ConnectorMode = builder.Mode;
            ParameterSet parameters = definition.Parameters;
            if (builder.FirstOffset != null)
                parameters.Offset = builder.FirstOffset;
            if (builder.SecondOffset != null)
                parameters.Depth = builder.SecondOffset;
            if (builder.Length.HasValue)
                parameters.Length = new Parameter(builder.Length.Value);
            parameters.Reversed = builder.Flipped;
            Fragment3D fragment = Place(builder.Document, definition, builder.Lcs);
            return new OperationResult(fragment, new OperationHandle(fragment));
        }

        public BuildResult<AttributeBinding> Create(LinkOperationBuilder builder)
        {
            FragmentDefinition definition = Define(builder.Descriptor.GetProfile());
            if (builder.BoundaryOffset != null)
                definition.Parameters.Offset = builder.BoundaryOffset;
            var start = new PointsLCS(builder.Document) { PointToOrigin = builder.Path?.Geometry?.Point ?? new BasePoint3D(0, 0, 0) };
            if (builder.Direction != null)
                start.DirectionToAxisX = builder.Direction;
            start.Regenerate(false);
            Fragment3D fragment = Place(builder.Document, definition, start);
            return new BuildResult<AttributeBinding>(new AttributeBinding(fragment, new ModelObject[] { builder.Path }.Where(item => item != null)));
        }

        public BuildResult<PlacementRecord> Create(ConnectorOperationBuilder builder)
        {
            FragmentDefinition definition = Define(builder.Descriptor.GetProfile());
            Fragment3D fragment = Place(builder.Document, definition, builder.Lcs);
            return new BuildResult<PlacementRecord>(new PlacementRecord(fragment, fragment));
        }

        /// <summary>
        /// A placement of FragmentConverter: the fragment at the command's coordinate system, its
        /// parameter set's name and length as the definition's tag and length, the command's
        /// attributes written on it; a typed placement also writes its part type.
        /// </summary>
        public l.PlacementResult Create(PlacementCommand command)
        {
            var definition = new FragmentDefinition();
            if (command.Parameters != null)
            {
                definition.Parameters.Tag = new App.Dialogs.TextParameter(command.Parameters.Name);
                definition.Parameters.Length = new Parameter(command.Parameters.Length);
            }
            Fragment3D fragment = Place(command.Document, definition, command.Lcs);
            command.Attributes?.WriteTo(fragment);
            if (command is TypedPlacementCommand typed && typed.PartType != null)
                fragment.GetAttributes().SetTextAttribute(g.OperationAttributes.PartTypeAttribute, typed.PartType);
            return new l.PlacementResult(new ConvertedEntry(new j.ObjectWrapper(fragment)));
        }

        /// <summary>
        /// The plug-in's label of an imported one: a fragment at the request's coordinate system
        /// whose variables take the label's first style (name, sizes, angle, offset, the header's
        /// number as its note, its visibility and lock) and its count.
        /// </summary>
        public LabelResult Execute(LookupRequest request)
        {
            LabelStyle style = request.Settings.Styles.First();
            var parameters = new ParameterSet
            {
                Tag = new App.Dialogs.TextParameter(style.Name),
                Note = new App.Dialogs.TextParameter(style.Header.Primary.Value),
                Width = new Parameter(style.Width.Value),
                Height = new Parameter(style.Height.Value),
                Depth = new Parameter(style.Depth.Value),
                Angle = new Parameter(style.Angle.Value),
                Offset = new Parameter(style.OffsetX.Value),
                Segments = new Parameter(request.Settings.Count),
                Visible = style.IsVisible,
                Locked = style.IsLocked
            };
            Fragment3D fragment = Place(request.Document, new FragmentDefinition { Parameters = parameters }, request.Lcs);
            return new LabelResult(fragment);
        }

        /// <summary>The definition of a profile's fragment: its dimensions and name as parameters.</summary>
        private static FragmentDefinition Define(ModelObjectInfo profile)
        {
            var parameters = new ParameterSet();
            if (profile != null)
            {
                parameters.Width = new Parameter(profile.Dimensions.Width);
                parameters.Height = new Parameter(profile.Dimensions.Height);
                parameters.Thickness = new Parameter(profile.Dimensions.FlangeThickness);
                parameters.Tag = new App.Dialogs.TextParameter(profile.Description.Name);
            }
            return new FragmentDefinition { Parameters = parameters };
        }

        private Fragment3D Place(Document document, FragmentDefinition definition, LCS lcs)
        {
            return placer.Evaluate(new LcsPlacementContext(document, definition, lcs)).Placement.Fragment.Fragment;
        }
    }
}
