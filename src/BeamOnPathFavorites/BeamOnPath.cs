using System;
using System.Collections.Generic;
using System.Linq;
using App.Extrusion;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using WELBETOR.RalreRio.Plugins.Beams;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// A beam laid along a path (in the beams-on-path command): 049's bend along a path
    /// (the host operation whose fragments are the profile placed on each of the path's segments) under the command's
    /// names: its path, section (the catalogue profile), rotation of the section, direction, trim and trim of each joint
    /// (TrimTarget: one entry a segment, each with the beam's trim); Regenerate builds the operation anew, Complete lays its
    /// fragments (joined as the trim says: with cutting mitred, isolated butted, continuous lapped), Release drops them.
    /// CheckGroup takes over a placed bend operation.
    /// </summary>
    public class BeamOnPath : IDisposable
    {
        private readonly BendOperation bend;

        private ItemData sectionData;

        private Parameter rotationAngle = new Parameter(0d);

        private BaseDirection direction;

        private readonly SelectionMode trim = SelectionMode.WithCutting;

        public BeamOnPath(BeamOnPathSettings settings)
        {
            Path = settings.Path;
            sectionData = settings.SectionData;
            bend = (BendOperation)global::G.FragmentHelper.FragmentProvider.CreateOperationObject(settings.Document, Data(settings.SectionData));
            bend.SetPath(settings.Path);
            Direction = settings.Direction;
            RotationAngle = settings.RotationAngle ?? new Parameter(0d);
            trim = settings.Trim;
            IsWithConsiderationCrossSectionOrientation = settings.IsWithConsiderationCrossSectionOrientation;
            TrimTarget = Segments(settings.Path, trim);
        }

        private BeamOnPath(BendOperation bend, ItemData sectionData)
        {
            this.bend = bend;
            this.sectionData = sectionData;
            Path = bend.GetPath();
            direction = bend.GetDirection();
            rotationAngle = bend.GetParameter() ?? new Parameter(0d);
            TrimTarget = Segments(Path, trim);
        }

        /// <summary>The beam of a placed bend operation (its section is the one given); null for any other operation.</summary>
        public static BeamOnPath CheckGroup(Operation operation, Document document, ItemData sectionData, Guid storageId)
        {
            if (!((operation as ExternalOperation)?.ConstObject is BendOperation bend))
                return null;
            var data = (ItemData)sectionData?.Clone() ?? new ItemData();
            data.Profile = bend.GetData()?.GetProfile() ?? data.Profile;
            return new BeamOnPath(bend, data);
        }

        private static BendData Data(ItemData section) =>
            new ProfileBendData(section?.Profile, section?.Profile?.FilePath, null, section?.Profile?.Description?.Abbreviation);

        /// <summary>One entry a segment of the path, each with the trim.</summary>
        private static ObjectFilter Segments(Path3D path, SelectionMode trim)
        {
            var filter = new ObjectFilter();
            int count = Math.Max(1, path?.Path3DSegments?.Length ?? 0);
            for (int index = 0; index < count; index++)
                filter.Parameters.Add(new ObjectEventArgs { Id = index, Name = (index + 1).ToString(), Alias = (index + 1).ToString(), DefaultTrimmingParam = trim });
            return filter;
        }

        public Path3D Path { get; }

        public ItemData SectionData
        {
            get => sectionData;
            set
            {
                sectionData = value;
                bend.SetDataCopy(Data(value));
            }
        }

        public Parameter RotationAngle
        {
            get => rotationAngle;
            set
            {
                rotationAngle = value ?? new Parameter(0d);
                bend.SetParameter(rotationAngle);
            }
        }

        public BaseDirection Direction
        {
            get => direction;
            set
            {
                direction = value;
                if (value != null)
                    bend.SetDirection(value);
            }
        }

        public ObjectFilter TrimTarget { get; }

        /// <summary>Whether the section keeps its orientation to the path (the beams are then laid without cutting).</summary>
        public bool IsWithConsiderationCrossSectionOrientation { get; set; }

        public Operation Operation => bend.GetOperation() as Operation;

        /// <summary>The operation to delete when the beam is removed from the command.</summary>
        public ModelObject HelperObject => bend.GetOperation();

        /// <summary>The path's segments drawn as a preview.</summary>
        public PathDecorations Descriptor => new PathDecorations(Path);

        public IEnumerable<ModelObject> GetModelObjects(Operation operation) => bend.GetFragments();

        public void Regenerate() => (bend.GetOperation() as Operation)?.Regenerate(true);

        /// <summary>Lays the beam's fragments along the path.</summary>
        public void Complete()
        {
            JoinMode join = JoinMode.Miter;
            if (!IsWithConsiderationCrossSectionOrientation && trim == SelectionMode.IsolatedTrimming)
                join = JoinMode.Butt;
            else if (!IsWithConsiderationCrossSectionOrientation && trim == SelectionMode.ContinuousTrimming)
                join = JoinMode.Lap;
            bend.Generate(join);
        }

        /// <summary>The beam is left: its fragments are released from their profile files when asked to keep them.</summary>
        public void Release(bool keep)
        {
            if (keep)
                bend.ReleaseFragments();
        }

        public void Dispose()
        {
        }
    }
}
