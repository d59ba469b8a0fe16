using System;
using System.Collections.Generic;
using App.Extrusion;
using G;
using j;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace BendedMetalFavorites
{
    /// <summary>
    /// The bent beam the placement command places: 049's arc bend
    /// operation on the placement's coordinate system, made anew in the document or taken over from an operation being
    /// edited. The command hands it what the panels hold: the beam's profile (a state), the way it is
    /// placed (one point with radius and opening angle, two points with radius, three points), the points, the radius (a
    /// parameter or a circular edge), the opening angle, the profile's rotation, the fibre the radius is given for, the
    /// flip and the direction; it builds the operation (BuildOperation: with its fragment when true) and hands back the opening
    /// angle and radius source the operation came to. Its beam fragment is made on its coordinate system once a profile is
    /// known. Its coordinate system's transformations show in the host's transformation panel; an edit there is reported
    /// with the opening angle.
    /// </summary>
    public class PlacementHandle : IDisposable
    {
        private readonly ArcBendOperation arc;

        private readonly PointsLCS lcs;

        private Object3dTransformationForm form;

        private bool fragmentWanted;

        private bool fragmentMade;

        private event EventHandler<Parameter> parameterChanged;

        public PlacementHandle(Document document, PointsLCS lcs)
        {
            this.arc = (ArcBendOperation)global::G.FragmentHelper.ShapeProvider.CreateVolatileObject(document);
            this.lcs = lcs;
            this.arc.SetReferenceLcs(lcs);
        }

        public PlacementHandle(J.IBendHost operation)
        {
            this.arc = (ArcBendOperation)operation;
            this.lcs = this.arc.GetReferenceLcs() as PointsLCS;
            this.fragmentMade = true;
        }

        public void AddParameterChangedHandler(EventHandler<Parameter> handler) => parameterChanged += handler;

        /// <summary>The beam's fragment is to be made (as soon as its profile is known).</summary>
        public void RequestFragment()
        {
            fragmentWanted = true;
            MakeFragment();
        }

        private void MakeFragment()
        {
            if (!fragmentWanted || fragmentMade || arc.GetLcsBuilder()?.V() == null)
                return;
            arc.CreateLcsFragment();
            fragmentMade = true;
        }

        /// <summary>
        /// The objects of the placement (the fragment, the operation, its coordinate system): not to be picked. Before
        /// its fragment is made the operation has no profile to read its references with, so it and its coordinate
        /// system are given as they are.
        /// </summary>
        public IEnumerable<ModelObject> GetPlacementObjects() => fragmentMade ? arc.GetDependentObjects() : new ModelObject[] { arc.GetOperationObject(), lcs };

        /// <summary>The placement's way changes: the inputs of the other ways are dropped.</summary>
        public void ClearModeReferences() => arc.ClearModeReferences();

        public PointsLCS GetLcs() => lcs;

        /// <summary>Before the inputs are handed over again: the fragment's coordinate system is bound anew.</summary>
        public void RefreshLcsBindings() => arc.RefreshLcsBindings();

        /// <summary>The beam's profile and material, placed by its fix point (a state without a profile has no beam to give).</summary>
        public void SetProfile(BendState state)
        {
            if (state.GetProfile() == null)
                return;
            LcsBuilder builder = arc.GetLcsBuilder()?.S() ?? LcsBuilder.GetCurrent().S();
            builder.SetProfile(state.GetProfile(), state.GetMaterial());
            builder.SetCorner(global::D.RectCorner.Center);
            arc.SetLcsBuilder(builder);
            MakeFragment();
        }

        public void SetInsertMethod(InsertMethod method)
        {
            switch (method)
            {
                case InsertMethod.OnePoint:
                    arc.SetBendMode(BendMode.CenterRadius);
                    break;
                case InsertMethod.TwoPoints:
                    arc.SetBendMode(BendMode.TwoPoints);
                    break;
                default:
                    arc.SetBendMode(BendMode.ThreePoints);
                    break;
            }
        }

        /// <summary>The radius taken from a circular edge.</summary>
        public void SetRadiusSource(ModelObject radiusSource) => arc.SetReferenceObject(radiusSource);

        /// <summary>The radius.</summary>
        public void SetRadius(Parameter radius) => arc.SetRadiusParameter(radius ?? new Parameter(0));

        /// <summary>The opening angle.</summary>
        public void SetOpenAngle(Parameter openAngle) => arc.SetSweepParameter(openAngle ?? new Parameter(0));

        /// <summary>The profile's rotation.</summary>
        public void SetRotation(Parameter rotation) => arc.SetOffsetParameter(rotation ?? new Parameter(0));

        /// <summary>The fibre the radius is given for.</summary>
        public void SetInsertType(InsertTypeKind kind) => arc.SetBendSide(kind == InsertTypeKind.Inner ? BendSide.Inside : kind == InsertTypeKind.Outer ? BendSide.Outside : BendSide.Middle);

        /// <summary>The arc turned the other way.</summary>
        public void SetFlipped(bool flipped) => arc.SetReversedParameter(new Parameter(flipped ? 1 : 0));

        public void SetDirection(BaseDirection direction) => arc.SetReferenceDirection(direction);

        public void SetStartPoint(ModelPoint3D start) => arc.SetStartPoint(start);

        public void SetSecondPoint(ModelPoint3D end) => arc.SetSecondPoint(end);

        public void SetThirdPoint(ModelPoint3D third) => arc.SetThirdPoint(third);

        /// <summary>Builds the operation; with its fragment when asked.</summary>
        public void BuildOperation(bool withFragment) => arc.RegenerateOperation(withFragment);

        /// <summary>The opening angle the operation came to.</summary>
        public Parameter GetOpenAngle() => arc.GetSweepParameter();

        /// <summary>Where the radius comes from: a variable, an edge or the value.</summary>
        public object GetRadiusSource() => arc.GetReferenceOrParameter() ?? arc.GetRadiusParameter();

        /// <summary>Whether the transformation panel is made already.</summary>
        public bool HasTransformationForm() => form != null;

        /// <summary>The transformation panel of the placement's coordinate system.</summary>
        public Object3dTransformationForm GetTransformationForm()
        {
            if (form == null)
            {
                form = new Object3dTransformationForm(lcs);
                form.Changed += (sender, args) => parameterChanged?.Invoke(this, GetOpenAngle());
            }
            return form;
        }

        /// <summary>The transformation panel shows the coordinate system anew.</summary>
        public void UpdateTransformationForm() => form?.Update(lcs);

        /// <summary>The placement is kept as it is (the command goes on with a new one).</summary>
        public void DetachParameterChanged() => parameterChanged = null;

        /// <summary>Turns the coordinate system about its X, Y or Z axis.</summary>
        public void TurnAroundX() => Turn(() => lcs.SwitchAroundX());

        public void TurnAroundY() => Turn(() => lcs.SwitchAroundY());

        public void TurnAroundZ() => Turn(() => lcs.SwitchAroundZ());

        private void Turn(Action turn)
        {
            if (lcs == null)
                return;
            turn();
            lcs.Regenerate(true);
        }

        public void Dispose()
        {
            parameterChanged = null;
            form = null;
        }
    }
}
