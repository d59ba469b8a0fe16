/*
 * Holds the state for editing how a fragment is placed against a linked model feature. The source
 * fragment, the link and the start and end parameters, faces, workplanes and operations are kept
 * in fields, and some setters forward the value to the Host wrapper when one is attached. Rebuild
 * works out an offset from the source data, binds the start and end parameters onto the link and
 * refreshes it. When a start face or workplane is set, it also finds the nearest planar dimension
 * on the link body and places the source coordinate system there. Release ends the session by
 * restoring the saved source data or deleting the fragments that were created, then disposing the
 * host.
 */
using System.Collections.Generic;
using App.Config;
using App.Geometry.Contracts;
using App.Model.Processing;
using App.Ranges;
using Dialogs;
using Dimensioning;
using Fragments;
using Localization2;
using a;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using ModelOperation = TFlex.Model.Model3D.Operation;
using ParameterSet = Fragments.ParameterSet;

namespace App.Placement
{
    public class ModelEditContext
    {
        /// <summary>
        /// Assigned as the source coordinate-system type of each points LCS that Rebuild creates.
        /// </summary>
        private const TransformationLCSType LcsSourceType = (TransformationLCSType)3;

        private ILcsHolder source;
        private ILcsHolder target;
        /// <summary>
        /// Snapshot of the source data taken at construction. Release(true) writes it back, and
        /// only when it is non-null.
        /// </summary>
        private ParameterSet sourceData;
        private IFeatureElement link;
        /// <summary>
        /// Independent copies of the link's two angle parameters, read through ReadLinkParameter,
        /// so edits here do not change the link until Rebuild binds them.
        /// </summary>
        private Parameter startParameter;
        private Parameter endParameter;
        private ModelFace startFace;
        private ModelFace endFace;
        private ModelOperation operation;
        private List<ModelOperation> operations;
        private Workplane startPlane;
        private Workplane endPlane;
        private DocumentWrapper host;
        private bool isDirty;
        private bool isReady;
        private bool isLocked;

        public ILcsHolder Source
        {
            get { return source; }
            set { source = value; }
        }

        public ILcsHolder Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Not null-safe: throws if Source has not been set.
        /// </summary>
        public LCS SourceLcs
        {
            get { return source.GetLcs(); }
        }

        public IFeatureElement Link
        {
            get { return link; }
            set { link = value; }
        }

        public Parameter StartParameter
        {
            get { return startParameter; }
            set { startParameter = value; }
        }

        public Parameter EndParameter
        {
            get { return endParameter; }
            set { endParameter = value; }
        }

        public ModelFace StartFace
        {
            get { return startFace; }
            set { startFace = value; }
        }

        public ModelFace EndFace
        {
            get { return endFace; }
            // The Host is told about the new face only when a host is attached; the field is
            // stored either way.
            set
            {
                endFace = value;
                if (Host != null)
                    Host.SetSecondaryFace(value);
            }
        }

        public Workplane StartPlane
        {
            get { return startPlane; }
            set { startPlane = value; }
        }

        public Workplane EndPlane
        {
            get { return endPlane; }
            set
            {
                endPlane = value;
                if (Host != null)
                    Host.SetSecondaryWorkplane(value);
            }
        }

        public DocumentWrapper Host
        {
            get { return host; }
            set { host = value; }
        }

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        public bool IsReady
        {
            get { return isReady; }
            set { isReady = value; }
        }

        public bool IsLocked
        {
            get { return isLocked; }
            set { isLocked = value; }
        }

        /// <summary>
        /// The operation is kept in a field and also pushed to the host as the secondary operation
        /// when a host exists.
        /// </summary>
        public void SetOperation(ModelOperation value)
        {
            operation = value;
            if (Host != null)
                Host.SetSecondaryOperation(value);
        }

        public ModelOperation Operation()
        {
            return operation;
        }

        /// <summary>
        /// The list reference itself is stored and handed to the host, not copied.
        /// </summary>
        public void SetOperations(List<ModelOperation> value)
        {
            operations = value;
            if (Host != null)
                Host.SetOperations(value);
        }

        public List<ModelOperation> Operations()
        {
            return operations;
        }

        /// <summary>
        /// Optional arguments only overwrite their fields when non-null, so null leaves the field
        /// at its default. Passing a link also seeds the start and end parameters from its Angle
        /// and AngleAlt values.
        /// </summary>
        public ModelEditContext(ILcsHolder source, ParameterSet sourceData = null, IFeatureElement link = null, ModelFace startFace = null, ModelFace endFace = null)
        {
            this.source = source;
            if (sourceData != null)
                this.sourceData = sourceData;

            if (link != null)
            {
                this.link = link;
                startParameter = ReadLinkParameter(ParameterId.Angle);
                endParameter = ReadLinkParameter(ParameterId.AngleAlt);
            }

            if (startFace != null)
                this.startFace = startFace;
            if (endFace != null)
                this.endFace = endFace;

            isDirty = false;
        }

        /// <summary>
        /// Reads a parameter from the link's parameter set and returns a copy made by
        /// ParameterUtil.Copy. The link must already be set.
        /// </summary>
        private Parameter ReadLinkParameter(ParameterId id)
        {
            return ParameterUtil.Copy(((IParameterSet)link).ReadParameterValue(id) as Parameter);
        }

        /// <summary>
        /// Always refreshes the source fragment. The link feature is updated only when asked for
        /// and a link exists.
        /// </summary>
        public void Reset(bool updateLink = false)
        {
            source.RefreshFragment(false);
            if (updateLink && link != null)
                Link.UpdateFeature(false);
        }

        public void Release(bool restore = false)
        {
            // Restore applies only when a snapshot was captured; in every other case the created
            // fragments are deleted.
            if (restore && sourceData != null)
            {
                source.SetSourceData(sourceData);
                source.WriteFragmentProperties();
            }
            else
                Source.DeleteCreatedFragments();

            // The host is disposed on both paths, so the context should not be used with this host
            // afterwards.
            if (host != null)
                host.Dispose();
        }

        /// <summary>
        /// Re-reads both angles from the link, adding the spacing to the parameter opposite the
        /// chosen side when alignment is Warning. Any side string other than the two labels leaves
        /// the parameters unchanged.
        /// </summary>
        public void UpdateParameters(string side)
        {
            if (Link == null)
                return;

            Parameter spacing = Source.GetSourceData().Spacing;
            // With the default placement the spacing is doubled, e.g. a spacing of 5 becomes 10.
            if (Source.GetSourceData().Placement == default)
                spacing = global::App.Controls.ParameterExtensions.Add(spacing, Source.GetSourceData().Spacing);

            if (side == TextResources.LabelSix)
            {
                startParameter = ReadLinkParameter(ParameterId.Angle);
                // For LabelSix only the end angle gets the extra spacing.
                if (Source.GetSourceData().Alignment == ErrorLevel.Warning)
                    endParameter = global::App.Controls.ParameterExtensions.Add(ReadLinkParameter(ParameterId.AngleAlt), spacing);
                else
                    endParameter = ReadLinkParameter(ParameterId.AngleAlt);
            }
            else if (side == TextResources.LabelSeven)
            {
                // For LabelSeven the start angle gets the extra spacing and the end angle is read
                // as is.
                if (Source.GetSourceData().Alignment == ErrorLevel.Warning)
                    startParameter = global::App.Controls.ParameterExtensions.Add(ReadLinkParameter(ParameterId.Angle), spacing);
                else
                    startParameter = ReadLinkParameter(ParameterId.Angle);
                endParameter = ReadLinkParameter(ParameterId.AngleAlt);
            }
        }

        /// <summary>
        /// Both out flags start false and stay false on every early return. lcsCreated reports that
        /// a new points LCS was made; applied reports that a plane hit was found and applied.
        /// </summary>
        public void Rebuild(Document document, string side, out bool lcsCreated, out bool applied)
        {
            lcsCreated = false;
            applied = false;
            if (Source == null || Source.GetSourceData() == null)
                return;

            // A new Parameter is built from the spacing value so the adjustments below do not
            // change the source data.
            Parameter offset = new Parameter(Source.GetSourceData().Spacing.Value);
            // Worked cases for spacing 5: default placement and default alignment gives 5 × 2 − 5
            // = 5; non-default placement and default alignment gives 0; default placement and
            // non-default alignment gives 10.
            if (Source.GetSourceData().Placement == default)
                offset.Value *= 2d;
            if (Source.GetSourceData().Alignment == default)
            {
                offset.Value -= Source.GetSourceData().Spacing.Value;
                Source.ApplyAlignment(DimensionBuilder.ToggleState.On);
            }
            else
                Source.ApplyAlignment(DimensionBuilder.ToggleState.Off);

            ((ModelObject)Source.GetOperation()).GetAttributes().SetIntAttribute(DimensionBuilder.IntAttributeKey, (int)Source.GetSourceData().Alignment);

            IParameterSet linkParameters = (IParameterSet)Link;
            // With no face and no workplane the offset goes into the bound parameters themselves:
            // onto the end for LabelSix and onto the start for LabelSeven.
            if (StartFace == null && StartPlane == null)
            {
                if (side == TextResources.LabelSix)
                {
                    linkParameters.BindOffset(StartParameter);
                    linkParameters.BindScale(ParameterUtil.AddOffset(EndParameter, offset));
                }
                else if (side == TextResources.LabelSeven)
                {
                    linkParameters.BindOffset(ParameterUtil.AddOffset(StartParameter, offset));
                    linkParameters.BindScale(EndParameter);
                }

                // Returns before any plane search, so both out flags stay false in this branch.
                Reset(true);
                return;
            }

            // A plane is taken only when exactly one of StartFace and StartPlane is set.
            ModelPlane plane = null;
            if (StartFace != null && StartPlane == null)
                plane = StartFace.Geometry.Plane;
            else if (StartFace == null && StartPlane != null)
                plane = StartPlane.Geometry.Plane;

            // Here the parameters are bound without the offset, which is applied later as a
            // distance to the plane.
            linkParameters.BindOffset(StartParameter);
            linkParameters.BindScale(EndParameter);
            Reset(true);

            UnitConverter converter = new UnitConverter(document);
            // Converts the offset into the document's units through the converter's Scale factor.
            double distance = offset.Value * converter.Scale;
            IOperationBody body = (IOperationBody)Link;
            // Both joint styles are searched at the same distance.
            PlanarDimension plainHit = body.FindClosestToPlane((BasePlane)plane, JointStyle.Plain, distance, null);
            PlanarDimension reinforcedHit = body.FindClosestToPlane((BasePlane)plane, JointStyle.Reinforced, distance, null);
            PlanarDimension hit = null;
            string hitSide = ResourceStrings.CachedText004();
            if (plainHit != null)
            {
                hit = plainHit;
                hitSide = TextResources.LabelSix;
            }
            // Checked after the plain hit, so a reinforced hit wins when both are found and the
            // side becomes LabelSeven.
            if (reinforcedHit != null)
            {
                hit = reinforcedHit;
                hitSide = TextResources.LabelSeven;
            }
            // No hit in either style leaves the link bound and refreshed but applied false.
            if (hit == null)
                return;

            // Finds the coordinate system on the link's fragment that matches the chosen side.
            LCS lcs = VectorMath.FindLcs((object)Link.Operation as Fragment3D, hitSide);
            // If the source has no points LCS, a clone of the found LCS is made and given a base
            // transformation group. Otherwise the existing points LCS is moved onto the found
            // origin and axes and regenerated.
            if (Source.GetLcs() == null || !(Source.GetLcs() is PointsLCS))
            {
                Source.SetLcs((LCS)Model3DExtensions.ClonePointsLcs(lcs));
                Source.GetLcs().Transformations.SourceCSType = LcsSourceType;
                Source.GetLcs().Transformations.AddBaseTransfGroup();
                lcsCreated = true;
            }
            else
            {
                PointsLCS pointsLcs = Source.GetLcs() as PointsLCS;
                pointsLcs.PointToOrigin = lcs.Geometry.Origin;
                pointsLcs.DirectionToAxisX = lcs.Geometry.DirectionX;
                pointsLcs.DirectionToAxisY = lcs.Geometry.DirectionY;
                pointsLcs.Regenerate(true);
            }

            // After the hit is applied, the chosen side is stored as a text attribute on the
            // source operation, and a final Reset pushes the result to the fragment and link.
            body.ApplyPlaneHit(hit, distance);
            ((ModelObject)Source.GetOperation()).GetAttributes().SetTextAttribute(DimensionBuilder.FifthSpanKey, hitSide);
            Reset(true);
            applied = true;
        }

        /// <summary>
        /// Two static keys read once from the resource strings.
        /// </summary>
        public static readonly string SessionKey = ResourceStrings.SessionKeyText();
        public static readonly string SessionKeyAlt = ResourceStrings.SessionKeyAltText();
    }
}
