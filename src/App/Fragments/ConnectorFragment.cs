/*
 * Adapts a 3D fragment of a document to the dimension-style base class: Complete reads the
 * fragment's geometry, attributes and variables into the base class's builder, constraints, frame
 * and parameter set. Most members call Builder(), which this class sets only inside Complete, so
 * Complete must run before them. Edits go back to named fragment variables through
 * AttributeFinder.GetFragmentVariableValue, and most writing methods end with Detach. Cut settings
 * for the two bodies, the face and face-set features, and LCS fixing all land in fragment
 * variables. CommitChanges then regenerates the target LCS and then the fragment.
 */
using System;
using System.Collections.Generic;
using A;
using C;
using D;
using Localization;
using App.Geometry.Contracts;
using App.Model.Processing;
using Fragments;
using TFlex;
using TFlex.Model.Model3D.Geometry;
using a;
using Localization2;
using App.Config;
using c;
using App.Ranges;
using Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Fragments
{
    /// <summary>
    /// Keeps the fragment, an optional origin point, two body parameter sets and the record
    /// repository given at construction. The builder, frame, constraints and anchors live in the
    /// base class and are filled by Complete.
    /// </summary>
    public class ConnectorFragment : DimensionBase
    {
        // Fragment
        private readonly Fragment3D _fragment;

        // Origin point
        private BasePoint3D _originPoint;

        /// <summary>
        /// Assigned in Complete from the top edge of the builder that PlaneBuilder creates, before
        /// that builder is handed to SetBuilder.
        /// </summary>
        private CoordinateSystem _connectionEdgeNormal;

        /// <summary>
        /// Backs both Origin overloads. Complete stores either the projection of the constructor's
        /// origin point onto the start interval, or that interval's origin when no point was given.
        /// </summary>
        private BasePoint3D _endPoint;

        /// <summary>
        /// Backs PrimaryBody. The constructor clears it to null, and ReleaseFaces applies the
        /// primary cut only while it is non-null.
        /// </summary>
        private App.Dialogs.IParameterSet _startPlane;

        /// <summary>
        /// Backs SecondaryBody. It is cleared to null in the constructor, and the secondary cut in
        /// ReleaseFaces runs only while it is non-null.
        /// </summary>
        private App.Dialogs.IParameterSet _endPlane;

        // BuilderAdapter
        private readonly global::Profiles.IRecordRepository _builderAdapter;

        /// <summary>
        /// Yields 0 when there is no fragment, otherwise the fragment's object id cast to uint.
        /// </summary>
        public override uint FragmentId()
        {
            return (_fragment != null) ? (uint) _fragment.ObjectId : 0;
        }

        /// <summary>
        /// The unit scale is captured once in the constructor from a UnitConverter for the
        /// fragment's document, and nothing here refreshes it afterwards.
        /// </summary>
        public override double GetScale()
        {
            return _unitScale;
        }

        /// <summary>
        /// Returns the fragment itself, so the fragment serves as the operation.
        /// </summary>
        public override Operation Operation()
        {
            return _fragment;
        }

        /// <summary>
        /// Reads _endPoint, not _originPoint. The constructor's point stays as given, while this
        /// value is whatever Complete or a caller last stored.
        /// </summary>
        public override BasePoint3D Origin()
        {
            return _endPoint;
        }

        /// <summary>
        /// Overwrites only _endPoint. Complete calls this as its last step, so a value set before
        /// Complete is replaced.
        /// </summary>
        public override void Origin(BasePoint3D p)
        {
            _endPoint = p;
        }

        /// <summary>
        /// Builds one axis per location. Which source is used depends on whether the builder has a
        /// context.
        /// </summary>
        public override Axis2[] Vertices()
        {
            var vertices = new List<Axis2>();

            // With a context, points are sampled through the shared CurveSampler instance. Without
            // one, the builder's named faces and interval are returned instead.
            if (Builder() != null && Builder().Context() != null)
            {
                // Every sampled point is paired with the same Primary().Direction, so all axes
                // from this branch point the same way and differ only in their origin.
                foreach (Point3D point in Builder().Context().GetPoints(GeometryTools.CurveSampler.GetInstance()))
                {
                    vertices.Add(new Axis2(point, Primary().Direction));
                }
            }
            else
            {
                // Nine entries in a fixed order: end, left, start, inner, start interval, outer,
                // top, right, bottom. Reordering these lines changes the index at which each face
                // appears in the returned array.
                vertices.Add(Builder().GetEndFace());
                vertices.Add(Builder().GetLeftFace());
                vertices.Add(Builder().GetStartFace());
                vertices.Add(Builder().GetInnerFace());
                vertices.Add(Builder().GetStartInterval());
                vertices.Add(Builder().GetOuterFace());
                vertices.Add(Builder().GetTopFace());
                vertices.Add(Builder().GetRightFace());
                vertices.Add(Builder().GetBottomFace());
            }
            
            return vertices.ToArray();
        }

        /// <summary>
        /// Evaluates the start interval at the builder range's Start, or at Interval().Start when
        /// an interval is set. For example, with a range of 0..100 and an interval of 10..40, the
        /// point returned is at parameter 10.
        /// </summary>
        public override BasePoint3D EndPoint()
        {
            // Always computed first, then replaced when Interval() is non-null, so the builder
            // range serves only as the fallback.
            Point3D point = Builder().GetStartInterval().PointAt(Builder().GetRange().Start);
            if (Interval() != null)
                point = Builder().GetStartInterval().PointAt(Interval().Start);
            return point;
        }

        /// <summary>
        /// Mirrors EndPoint but uses End values. With a range of 0..100 and no interval, it returns
        /// the point at parameter 100; with an interval of 10..40, the point at 40.
        /// </summary>
        public override BasePoint3D StartPoint()
        {
            Point3D point = Builder().GetStartInterval().PointAt(Builder().GetRange().End);
            if (Interval() != null)
                point = Builder().GetStartInterval().PointAt(Interval().End);
            return point;
        }

        public override App.Dialogs.IParameterSet PrimaryBody()
        {
            return _startPlane;
        }

        /// <summary>
        /// Called with null by the constructor, which leaves the primary body unset until a caller
        /// supplies one.
        /// </summary>
        protected override void SetPrimaryBody(App.Dialogs.IParameterSet p)
        {
            _startPlane = p;
        }

        public override App.Dialogs.IParameterSet SecondaryBody()
        {
            return _endPlane;
        }

        /// <summary>
        /// Called with null by the constructor as well. A non-null value makes ReleaseFaces write
        /// the secondary cut variables.
        /// </summary>
        protected override void SetSecondaryBody(App.Dialogs.IParameterSet p)
        {
            _endPlane = p;
        }

        /// <summary>
        /// Picks the profile category by substring tests on the lowercased fragment file path.
        /// Round is the default.
        /// </summary>
        public override ProfileType Category()
        {
            ProfileType type = ProfileType.Round;
            // Checked before the Oval test, so a path matching both resource strings is classed as
            // Hexagon. This needs a non-null fragment and FilePath, unlike FragmentId.
            if (_fragment.FilePath.ToLower().Contains(ResourceStrings.aJp()))
            {
                type = ProfileType.Hexagon;
            }
            else if (_fragment.FilePath.ToLower().Contains(StringResources.LocalizedText063()))
            {
                type = ProfileType.Oval;
            }

            return type;
        }

        /// <summary>
        /// Finds the identifier in one of two places, parses it as a Guid and passes it to
        /// SetIdentifier. If neither place holds a value, the identifier is left untouched.
        /// </summary>
        private void ReadSourceId()
        {
            try
            {
                var attributes = _fragment.GetAttributes();
                // The SourceTag attribute takes priority. The fragment variable is read only when
                // that attribute is absent.
                if (attributes.HaveAttribute(OperationBase.SourceTag))
                {
                    string text = attributes.GetTextAttribute(OperationBase.SourceTag);
                    SetIdentifier(new Guid(text));
                }
                else
                {
                    var value = _fragment.GetVariableValue(FragmentHelper.LookupKey024, false, true);
                    // A missing variable leaves the identifier unchanged without raising an error.
                    if (value != null)
                    {
                        // A text value that is not a valid Guid makes the constructor throw. The
                        // catch below turns that into a log entry, so Complete goes on.
                        SetIdentifier(new Guid(value.TextValue));
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure here is logged at Error level and then swallowed. The
                // inner-exception stack trace is appended through a null-conditional, which adds
                // an empty string when there is no inner exception.
                Log.ForceWrite(Log.Severity.Error, ResourceStrings.LookupString4472() + exception.Message + ResourceStrings.agE() + exception.InnerException?.StackTrace);
            }
        }

        /// <summary>
        /// The dimension constraint is anchored at the top edge's origin and follows the start
        /// interval's direction.
        /// </summary>
        private void ApplyPlacement()
        {
            SetDimensions(new PointDirectionConstraint(Builder().GetTopEdge().Origin, Builder().GetStartInterval().Direction));
        }

        /// <summary>
        /// Sets the options constraint from the bottom edge's Y direction. Throws when the builder
        /// has no bottom edge.
        /// </summary>
        private void ApplyDirection()
        {
            CoordinateSystem edge = null;
            // Because Complete calls this before ApplyLength, ApplyDimensions, the anchors and the
            // origin step, the exception here aborts all of those remaining steps.
            if (Builder().GetBottomEdge() != null)
            {
                edge = Builder().GetBottomEdge();
                if (edge != null)
                {
                    // Uses the edge's DirectionY, normalized, and not its X axis. Refresh measures
                    // along the bottom edge's DirectionX instead.
                    SetOptions(new NormalizedDirectionConstraint(edge.DirectionY.NormalizedVector()));
                }
                else
                {
                    SetOptions(new DirectionConstraint(GetFrame().Direction().NormalizedVector()));
                }
            }
            else
            {
                throw new InputException(ResourceStrings.LookupString4473(), 126, ResourceStrings.LookupString4474(), ResourceStrings.LookupString4475());
            }
        }

        /// <summary>
        /// Sets the limits from the length variable in one of four ways: a distance between two
        /// named points, the variable itself, or a plain value. If no length value is found, it
        /// returns without setting any limits.
        /// </summary>
        private void ApplyLength()
        {
            var length = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.PositiveVariableName, false, false, true);
            if (length == null)
            {
                return;
            }

            // A bound variable takes precedence over the plain parameter value. Only unbound
            // lengths reach DoubleValueConstraint.
            if (length.GetVariable() != null)
            {
                Variable variable = length.GetVariable();
                
                // An empty expression means the variable is used directly. Only a non-empty
                // expression is parsed for two object names.
                if (!string.IsNullOrEmpty(variable.Expression))
                {
                    global::App.Controls.MeasureSpec result = global::App.Controls.MeasureParser.Parse(variable.Expression);
                    // A valid parse yields two object names that are looked up in the fragment's
                    // document. The as casts give null for objects that are not Object3D.
                    if (result.IsValid())
                    {
                        ModelObject firstObject = _fragment.Document.GetObjectByName(result.First());
                        Object3D first = firstObject as Object3D;
                        
                        ModelObject secondObject = _fragment.Document.GetObjectByName(result.Second());
                        Object3D second = secondObject as Object3D;
                        
                        BasePoint3D firstPoint = global::App.Controls.Object3DPointExtensions.GetBasePoint(first);
                        BasePoint3D secondPoint = global::App.Controls.Object3DPointExtensions.GetBasePoint(second);
                        
                        // Only when both base points resolve does the limit become the live
                        // distance between them. Otherwise it falls back to the variable's value.
                        if (firstPoint != null && secondPoint != null)
                        {
                            SetLimits(new PointDistanceConstraint(firstPoint, secondPoint));
                        }
                        else
                        {
                            SetLimits(new VariableValueConstraint(length.GetVariable()));
                        }
                    }
                    else
                    {
                        SetLimits(new VariableValueConstraint(length.GetVariable()));
                    }
                }
                else
                {
                    SetLimits(new VariableValueConstraint(length.GetVariable()));
                }
            }
            else
            {
                SetLimits(new DoubleValueConstraint(length.GetParameter().Value));
            }
        }

        /// <summary>
        /// Loads four fragment values into a new ParameterSet. LookupKey001 goes to EndValue,
        /// LookupKey003 to StartValue, LookupKey002 to MaxValue and LookupKey004 to MinValue.
        /// RebuildJoins writes them back with the same mapping.
        /// </summary>
        private void ApplyDimensions()
        {
            ParameterValue first = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey001, false, false, true);
            ParameterValue second = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey002, false, false, true);
            ParameterValue third = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey003, false, false, true);
            ParameterValue fourth = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey004, false, false, true);
            
            ParameterSet parameters = new ParameterSet();
            parameters.SetEndValue(first.GetParameter().Value);
            parameters.SetStartValue(third.GetParameter().Value);
            parameters.SetMaxValue(second.GetParameter().Value);
            parameters.SetMinValue(fourth.GetParameter().Value);
            // Reset runs after the four setters, as RebuildJoins also does after writing back,
            // before the set is handed to SetInputParameters.
            parameters.Reset();
            
            SetInputParameters(parameters);
        }

        /// <summary>
        /// Returns the same cached resource text for every id. The same text names the frame in
        /// Complete and is FindResult's default key.
        /// </summary>
        public override object ResolveItem(ParameterId p)
        {
            return ResourceStrings.CachedText004();
        }

        /// <summary>
        /// Fills the base class in a fixed order. The LCS comes first, then the builder, because
        /// every later step calls Builder(); after that come the frame, the two points, the
        /// identifier, the constraints, the anchors, and last the origin.
        /// </summary>
        public override void Complete()
        {
            base.SetLcs(_fragment.TargetLCS);
            
            // The builder is made from the fragment and the constructor's origin point, which may
            // be null.
            INotchProfile builder = PlaneBuilder.CreateFragmentOperation(_fragment, _originPoint);
            
            _connectionEdgeNormal = builder.GetTopEdge();
            SetBuilder(builder);
            base.SetFrame(FragmentBase.CreateFromFragment(_fragment, _builderAdapter, ResourceStrings.CachedText004()));
            // Point B is taken from the radius's end point and point A from the start interval's
            // origin. Both are copied into new Point3D values.
            SetPointB(new Point3D(Builder().GetRadius().GetEndPoint()));
            SetPointA(new Point3D(Builder().GetStartInterval().Origin));
            ReadSourceId();
            ApplyPlacement();
            // Throws when there is no bottom edge, which leaves the length, dimensions, anchors
            // and origin of this call unapplied.
            ApplyDirection();
            ApplyLength();
            ApplyDimensions();
            // Two snapshots of the same fragment, one with the Plain joint style for the primary
            // anchor and one with Reinforced for the secondary anchor.
            base.SetPrimaryAnchor(FeatureSnapshot.Create(_fragment, JointStyle.Plain));
            base.SetSecondaryAnchor(FeatureSnapshot.Create(_fragment, JointStyle.Reinforced));
            // A supplied origin point is projected onto the start interval, so the stored origin
            // always lies on that interval.
            if (_originPoint != null)
            {
                Origin(Builder().GetStartInterval().Project(_originPoint));
            }
            else
            {
                Origin(Builder().GetStartInterval().Origin);
            }
        }

        public override void UpdateFeature(bool p = false)
        {
            // The base update finishes before RaiseChanged, so listeners are notified only once
            // the feature has been updated.
            base.UpdateFeature(p);
            base.RaiseChanged();
        }

        /// <summary>
        /// Перерисовка детали 3d
        /// </summary>
        public override void CommitChanges()
        {
            // A null fragment makes this a no-op. Otherwise the target LCS, if any, is regenerated
            // before the fragment, so the fragment rebuilds after its coordinate system.
            if (_fragment != null)
            {
                if (_fragment.TargetLCS != null)
                {
                    _fragment.TargetLCS.Regenerate(true);
                }

                _fragment.Regenerate(false);
            }
        }

        /// <summary>
        /// No-op for this class.
        /// </summary>
        public override void ResetFrame()
        {
            
        }

        /// <summary>
        /// Writes the builder's current range back to fragment variables. Both range ends are
        /// measured as parameters along a reference axis, divided by the document unit scale, and
        /// stored as the length and the two offsets (LookupKey008 and LookupKey007).
        /// </summary>
        public override void Refresh()
        {
            UnitConverter converter = new UnitConverter(_fragment.Document);
            double start = Builder().GetRange().Start;
            double end = Builder().GetRange().End;
            
            // Both ends are evaluated on the start interval at the builder's range bounds,
            // independent of any Interval() override.
            Point3D startPoint = Builder().GetStartInterval().PointAt(start);
            Point3D endPoint = Builder().GetStartInterval().PointAt(end);

            // The branch is chosen by a lowercased substring test on the fragment's source LCS
            // name. It decides both the reference axis and which range end becomes the length.
            if (_fragment.SourceLCSName.ToLower().Contains(ResourceStrings.LookupString4476()))
            {
                // This axis starts at the corner origin and runs along the corner's negated X
                // direction, so distances are measured from the corner backwards.
                Axis2 axis = new Axis2(Builder().GetCorner().Origin, Builder().GetCorner().DirectionX * -1);
                
                double startDistance = axis.ParameterAt(startPoint);
                double endDistance = axis.ParameterAt(endPoint);
                
                ParameterValue length = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.PositiveVariableName, true, false, true);
                Variable variable = new Variable(_fragment.Document);
                
                variable.RealValue = (startDistance / converter.Scale);
                
                double current = length.GetParameter().Value;
                variable.RealValue = startDistance / converter.Scale;
                if (length.GetVariable() != null)
                {
                    // A bound length keeps its formula with the change appended. With current 100,
                    // old expression E and a start distance of 130 at scale 1, the new expression
                    // is E, then the resource separator, then 30.
                    variable.Expression = $"{length.GetVariable().Expression}{ResourceStrings.LookupString4229()}{(startDistance / converter.Scale - current)}";
                }
                
                length.Set(new Parameter(variable));
                // In this branch LookupKey008 is zeroed and LookupKey007 gets the negated end
                // distance. For example, an end distance of 40 at scale 1 stores -40.
                AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey008, true, false, true).Set(new Parameter(0));
                AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey007, true, false, true).Set(new Parameter(-endDistance / converter.Scale));
            }
            else
            {
                // The other branch measures along the bottom edge's X direction from its origin.
                Axis2 axis = new Axis2(Builder().GetBottomEdge().Origin, Builder().GetBottomEdge().DirectionX);
                
                double startDistance = axis.ParameterAt(startPoint);
                double endDistance = axis.ParameterAt(endPoint);
                
                ParameterValue length = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.PositiveVariableName, true, false, true);
                Variable variable = new Variable(_fragment.Document);
                
                double current = length.GetParameter().Value;
                // Here the end distance becomes the length, whereas the corner branch uses the
                // start distance.
                variable.RealValue = endDistance / converter.Scale;
                if (length.GetVariable() != null)
                {
                    // Same formula-preserving step: with current 100 and an end distance of 120 at
                    // scale 1, the appended difference is 20.
                    variable.Expression = $"{length.GetVariable().Expression}{ResourceStrings.LookupString4229()}{(endDistance / converter.Scale - current)}";
                }
                
                length.Set(new Parameter(variable));
                // The offsets swap roles relative to the corner branch: LookupKey008 gets the
                // negated start distance and LookupKey007 is zeroed. A start distance of 30 stores
                // -30.
                AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey008, true, false, true).Set(new Parameter(-startDistance / converter.Scale));
                AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey007, true, false, true).Set(new Parameter(0));
            }

            // The notch plane is marked not ready after the variables change.
            GetNotchPlane().SetReady(false);
        }

        /// <summary>
        /// No-op for this class.
        /// </summary>
        public override void Reset()
        {
            
        }

        /// <summary>
        /// Writes the edited input parameters back to the fragment. IsModified controls the
        /// end/start pair and its flag, and IsValid separately controls the max/min pair and its
        /// flag. The set is reset at the end either way.
        /// </summary>
        public override void RebuildJoins()
        {
            if (InputParameters().IsModified())
            {
                // LookupKey066 is cleared before the pair is written. ApplyChanges clears the same
                // flag under the same condition but writes no values.
                ResetStartFlag();
                
                ParameterValue first = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey001, true, false, true);
                ParameterValue third = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey003, true, false, true);
                
                // Each value goes through TFlexExtensions.NormalizeZero before it is stored.
                // EndValue goes to LookupKey001 and StartValue to LookupKey003, matching
                // ApplyDimensions.
                first.Set(new Parameter(TFlexExtensions.NormalizeZero(InputParameters().EndValue())));
                third.Set(new Parameter(TFlexExtensions.NormalizeZero(InputParameters().StartValue())));
            }

            if (InputParameters().IsValid())
            {
                // The second flag is LookupKey047, cleared here when the set is valid.
                ResetEndFlag();
                
                ParameterValue second = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey002, true, false, true);
                ParameterValue fourth = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey004, true, false, true);
                
                // MaxValue goes to LookupKey002 and MinValue to LookupKey004, the reverse of
                // ApplyDimensions' mapping.
                second.Set(new Parameter(TFlexExtensions.NormalizeZero(InputParameters().MaxValue())));
                fourth.Set(new Parameter(TFlexExtensions.NormalizeZero(InputParameters().MinValue())));
            }

            // Reset runs even when neither branch wrote anything.
            InputParameters().Reset();
        }

        /// <summary>
        /// For each body that is present, zeroes two of the four dimension variables and rewrites
        /// that body's cut variables. Each zeroing call also runs Detach, so Detach runs twice per
        /// body.
        /// </summary>
        protected override void ReleaseFaces()
        {
            if (PrimaryBody() != null || SecondaryBody() != null)
            {
                if (PrimaryBody() != null)
                {
                    // The primary body zeroes LookupKey003 through ResetParameter and LookupKey001
                    // through ClearParameterAlt.
                    ResetParameter(new Parameter(0));
                    ClearParameterAlt(new Parameter(0));
                    ApplyPrimaryCut();
                }

                if (SecondaryBody() != null)
                {
                    // The secondary body zeroes LookupKey002 through ResetParameterAlt and
                    // LookupKey004 through LockParameter.
                    ResetParameterAlt(new Parameter(0));
                    LockParameter(new Parameter(0));
                    ApplySecondaryCut();
                }
            }
        }

        /// <summary>
        /// Clears all primary cut variables, then computes a mode code and copies the body's values
        /// into the cut variables. Names that this method does not write again keep the zero from
        /// ResetPrimaryCut.
        /// </summary>
        private void ApplyPrimaryCut()
        {
            ResetPrimaryCut();
            // Mode stays 0 when neither the origin nor the origin source converts to a positive
            // number.
            int mode = 0;
            PrimaryBody().Group();
            // An enabled LimitSource gives codes 1, 2 and 6, a disabled one gives 3, 4 and 5. For
            // example, enabled with an origin of 5 and a source of 0 yields 1, while disabled with
            // both positive yields 4.
            if (ParameterUtil.IsEnabled(PrimaryBody().LimitSource()))
            {
                double origin = ParameterUtil.ToDouble(PrimaryBody().Origin());
                double originSource = ParameterUtil.ToDouble(PrimaryBody().OriginSource());
                if (origin > 0 && originSource > 0)
                {
                    mode = 2;
                }
                else if (origin > 0)
                {
                    mode = 1;
                }
                else if (originSource > 0)
                {
                    mode = 6;
                }
            }
            else
            {
                double origin = ParameterUtil.ToDouble(PrimaryBody().Origin());
                double originSource = ParameterUtil.ToDouble(PrimaryBody().OriginSource());
                if (origin > 0 && originSource > 0)
                {
                    mode = 4;
                }
                else if (origin > 0)
                {
                    mode = 3;
                }
                else if (originSource > 0)
                {
                    mode = 5;
                }
            }
            
            SetFragmentParameter(ResourceStrings.xO(), new Parameter(mode));
            // The origin variable holds Origin when it is positive, otherwise OriginSource, even
            // when that is zero or negative.
            if (ParameterUtil.ToDouble(PrimaryBody().Origin()) > 0)
            {
                SetFragmentParameter(ResourceStrings.xr(), PrimaryBody().Origin());
            }
            else
            {
                SetFragmentParameter(ResourceStrings.xr(), PrimaryBody().OriginSource());
            }
            
            SetFragmentParameter(ResourceStrings.xT(), PrimaryBody().Offset());
            SetFragmentParameter(ResourceStrings.xt(), PrimaryBody().OffsetSource());
            // Each of the last two variables holds its source value when that is positive,
            // otherwise a fallback: Pivot for the xs name and Limit for the xS name.
            if (ParameterUtil.ToDouble(PrimaryBody().ScaleSource()) > 0)
            {
                SetFragmentParameter(ResourceStrings.xs(), PrimaryBody().ScaleSource());
            }
            else
            {
                SetFragmentParameter(ResourceStrings.xs(), PrimaryBody().Pivot());
            }
            if (ParameterUtil.ToDouble(PrimaryBody().PivotSource()) > 0)
            {
                SetFragmentParameter(ResourceStrings.xS(), PrimaryBody().PivotSource());
            }
            else
            {
                SetFragmentParameter(ResourceStrings.xS(), PrimaryBody().Limit());
            }
        }

        /// <summary>
        /// Same procedure as ApplyPrimaryCut, using the secondary body and its own set of variable
        /// names. The mode codes mean the same as for the primary cut.
        /// </summary>
        private void ApplySecondaryCut()
        {
            ResetSecondaryCut();
            int mode = 0;
            SecondaryBody().Group();
            // Enabled LimitSource gives 2 when both origin values are positive, 1 for origin only,
            // 6 for source only. Disabled gives 4, 3 and 5 for the same cases.
            if (ParameterUtil.IsEnabled(SecondaryBody().LimitSource()))
            {
                double origin = ParameterUtil.ToDouble(SecondaryBody().Origin());
                double originSource = ParameterUtil.ToDouble(SecondaryBody().OriginSource());
                if (origin > 0 && originSource > 0)
                {
                    mode = 2;
                }
                else if (origin > 0)
                {
                    mode = 1;
                }
                else if (originSource > 0)
                {
                    mode = 6;
                }
            }
            else
            {
                double origin = ParameterUtil.ToDouble(SecondaryBody().Origin());
                double originSource = ParameterUtil.ToDouble(SecondaryBody().OriginSource());
                if (origin > 0 && originSource > 0)
                {
                    mode = 4;
                }
                else if (origin > 0)
                {
                    mode = 3;
                }
                else if (originSource > 0)
                {
                    mode = 5;
                }
            }
            
            SetFragmentParameter(ResourceStrings.xo(), new Parameter(mode));
            // Origin is preferred when it is positive. Otherwise OriginSource is written whatever
            // its value.
            if (ParameterUtil.ToDouble(SecondaryBody().Origin()) > 0)
            {
                SetFragmentParameter(ResourceStrings.xP(), SecondaryBody().Origin());
            }
            else
            {
                SetFragmentParameter(ResourceStrings.xP(), SecondaryBody().OriginSource());
            }
            
            SetFragmentParameter(ResourceStrings.xq(), SecondaryBody().Offset());
            SetFragmentParameter(ResourceStrings.xR(), SecondaryBody().OffsetSource());
            // The xQ name takes ScaleSource when positive, else Pivot. The xp name below takes
            // PivotSource when positive, else Limit.
            if (ParameterUtil.ToDouble(SecondaryBody().ScaleSource()) > 0)
            {
                SetFragmentParameter(ResourceStrings.xQ(), SecondaryBody().ScaleSource());
            }
            else
            {
                SetFragmentParameter(ResourceStrings.xQ(), SecondaryBody().Pivot());
            }
            if (ParameterUtil.ToDouble(SecondaryBody().PivotSource()) > 0)
            {
                SetFragmentParameter(ResourceStrings.xp(), SecondaryBody().PivotSource());
            }
            else
            {
                SetFragmentParameter(ResourceStrings.xp(), SecondaryBody().Limit());
            }
        }

        /// <summary>
        /// Sets the eleven primary cut variable names to 0. Names that are missing on the fragment
        /// are skipped by SetFragmentParameter.
        /// </summary>
        private void ResetPrimaryCut()
        {
            SetFragmentParameter(ResourceStrings.xO(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.xr(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4386(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4387(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4388(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.xT(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.xt(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4389(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.xs(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4390(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4391(), new Parameter(0));
        }

        /// <summary>
        /// Sets the eleven secondary cut variable names to 0, with the same skipping of missing
        /// names.
        /// </summary>
        private void ResetSecondaryCut()
        {
            SetFragmentParameter(ResourceStrings.xo(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.xP(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4392(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4393(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4394(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.xq(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.xR(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4395(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.xQ(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4396(), new Parameter(0));
            SetFragmentParameter(ResourceStrings.LookupString4397(), new Parameter(0));
        }

        /// <summary>
        /// Sets a named fragment variable only when the lookup returns one, so unknown names are
        /// silently ignored. Unlike the public setters, it does not call Detach.
        /// </summary>
        private void SetFragmentParameter(string p, Parameter p0)
        {
            ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, p, true, false, true);
            if (value != null)
            {
                value.Set(p0);
            }
        }

        /// <summary>
        /// Converts the builder context to a body. ReadParameterValue returns this result for the
        /// Offset id.
        /// </summary>
        public override global::Contours.IRegion CreateBuilder()
        {
            return this.Builder().Context().ToBody();
        }

        public override void Detach()
        {
            base.Detach();
        }

        /// <summary>
        /// Maps a parameter id to a value. Some ids give LCS data, one gives the body, and the rest
        /// read fragment variables, which are touched only while the fragment exists and is not
        /// disposed. Unmatched ids give null.
        /// </summary>
        public override object ReadParameterValue(ParameterId p)
        {
            object result = null;
            
            switch (p)
            {
                case ParameterId.Radius:
                    // Radius returns the LCS object itself, while Thickness, ThicknessAlt and
                    // DepthAlt return its X direction, Y direction and origin.
                    result = Lcs();
                    break;
                
                case ParameterId.Thickness:
                    var lcsX = Lcs();
                    if (lcsX != null)
                    {
                        // These LCS cases return directly, and give null when Lcs() is null.
                        return lcsX.Geometry.DirectionX;
                    }
                    
                    break;
                
                case ParameterId.HeightAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        // Reads pass false as the second lookup argument, where the write paths
                        // pass true. HeightAlt reads LookupKey002.
                        ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey002, false, false, true);
                        if (value != null)
                        {
                            result = value.GetParameter();
                        }
                    }
                    
                    break;
                
                case ParameterId.Depth:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey004, false, false, true);
                        if (value != null)
                        {
                            result = value.GetParameter();
                        }
                    }
                    
                    break;
                
                case ParameterId.RadiusAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.PositiveVariableName, false, false, true);
                        if (value != null)
                        {
                            result = value.GetParameter();
                        }
                    }
                    
                    break;
                
                case ParameterId.ThicknessAlt:
                    var lcsY = Lcs();
                    if (lcsY != null)
                    {
                        return lcsY.Geometry.DirectionY;
                    }
                    
                    break;
                
                case ParameterId.Width:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey026, false, false, true);
                        if (value != null)
                        {
                            // Width is the only case that returns GetValue() instead of
                            // GetParameter().
                            result = value.GetValue();
                        }
                    }
                    
                    break;
                
                case ParameterId.Offset:
                    // Offset builds a fresh body through CreateBuilder on every call.
                    result = CreateBuilder();
                    break;
                
                case ParameterId.WidthAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey001, false, false, true);
                        if (value != null)
                        {
                            result = value.GetParameter();
                        }
                    }
                    
                    break;
                
                case ParameterId.DepthAlt:
                    var lcsOrigin = Lcs();
                    if (lcsOrigin != null)
                    {
                        return lcsOrigin.Geometry.Origin;
                    }
                    
                    break;
                
                case ParameterId.Height:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey003, false, false, true);
                        if (value != null)
                        {
                            result = value.GetParameter();
                        }
                    }

                    break;

                case ParameterId.Angle:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey008, false, false, true);
                        if (value != null)
                        {
                            result = value.GetParameter();
                        }
                    }
                    
                    break;
                
                case ParameterId.AngleAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey007, false, false, true);
                        if (value != null)
                        {
                            result = value.GetParameter();
                        }
                    }

                    break;

                case ParameterId.OffsetAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        // OffsetAlt reads LookupKey036. That key is absent from FindResult's
                        // mapping.
                        ParameterValue value = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey036, false, false, true);
                        if (value != null)
                        {
                            result = value.GetParameter();
                        }
                    }
                    
                    break;
            }

            return result;
        }

        /// <summary>
        /// Picks the fragment variable for the id and sets it to q. Detach runs only when a
        /// variable was found, so unmatched ids, a null fragment or a disposed fragment change
        /// nothing.
        /// </summary>
        public override void SetValue(ParameterId p, object q)
        {
            ParameterValue target = null;
            
            switch (p)
            {
                case ParameterId.HeightAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey002, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Depth:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey004, true, false, true);
                    }

                    break;

                case ParameterId.RadiusAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.PositiveVariableName, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.WidthAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey001, true, false, true);
                    }

                    break;

                case ParameterId.Height:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey003, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Angle:
                    // Written as an early break, but it has the same effect as the guarded form of
                    // the other cases.
                    if (_fragment == null || _fragment.IsDisposed)
                    {
                        break;
                    }
                    
                    target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey008, true, false, true);
                    break;
                    
                case ParameterId.AngleAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey007, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.OffsetAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey036, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Length:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        // Length writes LookupKey048, the variable that ApplyFaceSetFeature uses
                        // as its on/off control.
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey048, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.LengthAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey052, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Count:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey054, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.CountAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey053, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Scale:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey055, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.ScaleAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey056, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Tolerance:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey057, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.ToleranceAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey058, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Gap:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey059, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.GapAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey049, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Spacing:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey050, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.SpacingAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey051, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Margin:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey063, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.MarginAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey061, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Pitch:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey062, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.PitchAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey064, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Elevation:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        // Elevation writes LookupKey065, which ApplyFaceSetFeature zeroes.
                        // ElevationAlt writes LookupKey067, the control variable of
                        // ApplyFaceFeature.
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey065, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.ElevationAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey067, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Rotation:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey071, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.RotationAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey073, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Weight:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey072, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.WeightAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey074, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Density:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey075, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.DensityAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey076, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Ratio:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey077, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.RatioAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey078, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Order:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey068, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.OrderAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey069, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Index:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey070, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.IndexAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey081, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Tag:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey080, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.TagAlt:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey082, true, false, true);
                    }
                    
                    break;
                
                case ParameterId.Label:
                    if (_fragment != null && !_fragment.IsDisposed)
                    {
                        target = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey083, true, false, true);
                    }
                    
                    break;
            }

            if (target != null)
            {
                // q is cast with as, so a value that is not a Parameter reaches Set as null.
                target.Set(q as Parameter);
                Detach();
            }
        }

        /// <summary>
        /// Фиксация объемной детали
        /// </summary>
        private void FixToLcs(LCS p)
        {
            // An LCS with connector parameters is fixed through the connector variant. Both calls
            // use the _idLCS set in the constructor.
            if (p.ConnectorParameters.Count > 0)
            {
                _fragment.FixByFragmentLCSToConnector(this._idLCS, p);
                return;
            }

            _fragment.FixByFragmentLCS(this._idLCS, p);
        }

        public override void SetPointLocked(BasePoint3D p, bool p0)
        {
            // Converts the target LCS using the point and flag. The fragment is re-fixed only when
            // the conversion returns a different object; Detach runs in either case.
            LCS target = _fragment.TargetLCS;
            if (target != null)
            {
                PointsLCS converted = Model3DExtensions.ToPointsLcsFromPoint(target, p, p0);
                if (converted.ObjectId != target.ObjectId)
                {
                    FixToLcs(converted);
                }

                Detach();
            }
            else
            {
                // Only this setter throws when the fragment has no target LCS. The other point,
                // direction and plane setters silently skip that case.
                throw new DiagnosticException(ResourceStrings.LookupString4477(), 1122, ResourceStrings.LookupString4478(), ResourceStrings.LookupString4475());
            }
        }

        public override void SetPointFree(BasePoint3D p, bool p0)
        {
            LCS target = _fragment.TargetLCS;
            if (target != null)
            {
                // Same pattern with the X-point conversion. Without a target LCS nothing happens,
                // including Detach.
                PointsLCS converted = Model3DExtensions.ToPointsLcsXPoint(target, p, p0);
                if (converted.ObjectId != target.ObjectId)
                {
                    FixToLcs(converted);
                }

                Detach();
            }
        }

        public override void SetDirectionLocked(BaseDirection p, bool p0)
        {
            LCS target = _fragment.TargetLCS;
            if (target != null)
            {
                // Same pattern using the X-direction conversion.
                PointsLCS converted = Model3DExtensions.ToPointsLcsXDirection(target, p, p0);
                if (converted.ObjectId != target.ObjectId)
                {
                    FixToLcs(converted);
                }

                Detach();
            }
        }

        public override void SetPlaneLocked(BasePlane p, bool p0)
        {
            LCS target = _fragment.TargetLCS;
            if (target != null)
            {
                // Same pattern using the X-plane conversion.
                PointsLCS converted = Model3DExtensions.ToPointsLcsXPlane(target, p, p0);
                if (converted.ObjectId != target.ObjectId)
                {
                    FixToLcs(converted);
                }

                Detach();
            }
        }

        public override void SetPointAligned(BasePoint3D p, bool p0)
        {
            LCS target = _fragment.TargetLCS;
            if (target != null)
            {
                // Same pattern using the Y-point conversion.
                PointsLCS converted = Model3DExtensions.ToPointsLcsYPoint(target, p, p0);
                if (converted.ObjectId != target.ObjectId)
                {
                    FixToLcs(converted);
                }

                Detach();
            }
        }

        public override void SetDirectionFree(BaseDirection p, bool p0)
        {
            LCS target = _fragment.TargetLCS;
            if (target != null)
            {
                // Y-direction conversion. Unlike the setters above, Detach below runs even when
                // there is no target LCS.
                PointsLCS converted = Model3DExtensions.ToPointsLcsYDirection(target, p, p0);
                if (converted.ObjectId != target.ObjectId)
                {
                    FixToLcs(converted);
                }
            }

            Detach();
        }

        public override void SetPlaneFree(BasePlane p, bool p0)
        {
            LCS target = _fragment.TargetLCS;
            if (target != null)
            {
                // Y-plane conversion. Like SetDirectionFree, it runs Detach whether or not a
                // target LCS exists.
                PointsLCS converted = Model3DExtensions.ToPointsLcsYPlane(target, p, p0);
                if (converted.ObjectId != target.ObjectId)
                {
                    FixToLcs(converted);
                }
            }

            Detach();
        }

        /// <summary>
        /// Chooses the fix method from the fFix flag rather than from the LCS's connector count as
        /// FixToLcs does. An empty _idLCS skips fixing, but Detach still runs.
        /// </summary>
        public override void SetCoordinateSystem(LCS p, bool fFix = false)
        {
            if (!string.IsNullOrEmpty(this._idLCS))
            {
                if (!fFix)
                {
                    _fragment.FixByFragmentLCS(this._idLCS, p);
                }
                else
                {
                    _fragment.FixByFragmentLCSToConnector(this._idLCS, p);
                }
            }

            Detach();
        }

        public override void BindParameter(Parameter p)
        {
            // A parameter carrying a variable binds that variable to the length, so the length
            // follows it. Otherwise the parameter itself is stored.
            ParameterValue length = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.PositiveVariableName, true, false, true);
            if (p.Variable != null)
            {
                length.Set(p.Variable);
            }
            else
            {
                length.Set(p);
            }

            Detach();
        }

        /// <summary>
        /// Ties the length variable to a measurement between the target LCS and the referenced
        /// point. The new variable is returned through p0, and p0 is null when the point, its
        /// owner, the target LCS or the length variable is missing.
        /// </summary>
        public override void BindPoint(ModelPoint3D p, out Variable p0)
        {
            Variable result = null;

            if (p != null && p.Owner != null)
            {
                // The point is named through its Reference, cast to ModelObject.
                string pointName = ((ModelObject) p.Reference).Name;
                LCS target = _fragment.TargetLCS;
                if (target != null)
                {
                    ParameterValue length = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.PositiveVariableName, true, false, true);
                    if (length != null)
                    {
                        string targetName = target.Name;
                        // Both names pass through the same resource-string replacement. The
                        // unescaped target name is still given as the last argument.
                        string escapedTargetName = targetName.Replace(ResourceStrings.yk(), ResourceStrings.aMo());
                        pointName = pointName.Replace(ResourceStrings.yk(), ResourceStrings.aMo());
                        // ApplyLength later reads the length variable's expression back through
                        // MeasureParser to find two object names.
                        string expression = global::App.Controls.MeasureSpec.Create(escapedTargetName, pointName, default(global::App.Controls.DimensionKind), targetName).ToString();
                        Document document = _fragment.Document;
                        // result is still null at this point, so each call creates a new Variable
                        // in the fragment's document.
                        var variable =
                            result;
                        if (variable == null)
                        {
                            variable =
                                new Variable(document);
                        }

                        result = variable;
                        variable.Expression = expression;
                        // The variable is regenerated before it is bound, so the length receives
                        // an evaluated value.
                        variable.Regenerate(false);
                        length.Set(variable);
                        Detach();
                    }
                }
            }

            p0 = result;
        }

        /// <summary>
        /// Writes LookupKey001, the variable ApplyDimensions loads as EndValue.
        /// </summary>
        public override void ClearParameterAlt(Parameter p)
        {
            AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey001, true, false, true).Set(p);
            Detach();
        }

        /// <summary>
        /// Writes LookupKey003, which ApplyDimensions loads as StartValue.
        /// </summary>
        public override void ResetParameter(Parameter p)
        {
            AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey003, true, false, true).Set(p);
            Detach();
        }

        /// <summary>
        /// Writes LookupKey002, loaded as MaxValue.
        /// </summary>
        public override void ResetParameterAlt(Parameter p)
        {
            AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey002, true, false, true).Set(p);
            Detach();
        }

        /// <summary>
        /// Writes LookupKey004, loaded as MinValue.
        /// </summary>
        public override void LockParameter(Parameter p)
        {
            AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey004, true, false, true).Set(p);
            Detach();
        }

        /// <summary>
        /// Writes LookupKey008, one of the two offsets that Refresh computes.
        /// </summary>
        public override void BindOffset(Parameter p)
        {
            AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey008, true, false, true).Set(p);
            Detach();
        }

        /// <summary>
        /// Writes LookupKey007, the other offset that Refresh computes.
        /// </summary>
        public override void BindScale(Parameter p)
        {
            AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey007, true, false, true).Set(p);
            Detach();
        }

        /// <summary>
        /// No-op for this class.
        /// </summary>
        public override void AttachPoint(ModelPoint3D p)
        {
            
        }

        /// <summary>
        /// No-op for this class.
        /// </summary>
        public override void DetachPoint(ModelPoint3D p)
        {
            
        }

        /// <summary>
        /// Only stores inputs and reads the document unit scale. The builder, frame and constraints
        /// are created later by Complete. p must be non-null because its Document is read here.
        /// </summary>
        public ConnectorFragment(Fragment3D p, global::Profiles.IRecordRepository p0, BasePoint3D p1 = null)
        {
            // The placeholder 1.0 is replaced a few lines later by the converter's scale.
            _unitScale = 1.0;
            _idLCS = ResourceStrings.yW();
            _fragment = p;
            _originPoint = p1;
            // SetIndex receives 1 for every instance created here.
            SetIndex(1);
            UnitConverter converter = new UnitConverter(p.Document);
            _unitScale = converter.Scale;
            SetPrimaryBody(null);
            SetSecondaryBody(null);
            _builderAdapter = p0;
        }

        // Unit scale
        private double _unitScale;

        // LCS ID
        private string _idLCS;

        /// <summary>
        /// The LCS id comes from the event arguments through FormatMode, not from _idLCS, and the
        /// fragment is fixed to the current Lcs().
        /// </summary>
        public override void ApplyStyle(D.DocumentEventArgs p)
        {
            var idLcs = FragmentBase.FormatMode(p);
            _fragment.FixByFragmentLCS(idLcs, Lcs());
            Detach();
        }

        /// <summary>
        /// Builds a measurement spec from the fragment's object id and the variable key for the id.
        /// Eight ids map to their variable keys; others keep the cached default key.
        /// </summary>
        public override global::App.Controls.MeasureSpec FindResult(ParameterId p)
        {
            global::App.Controls.MeasureSpec result = default(global::App.Controls.MeasureSpec);
            string objectId = _fragment.ObjectId.ToString();
            string key = ResourceStrings.CachedText004();
            switch (p)
            {
                case ParameterId.HeightAlt:
                    key = FragmentHelper.LookupKey002;
                    break;
                
                case ParameterId.WidthAlt:
                    key = FragmentHelper.LookupKey001;
                    break;
                
                case ParameterId.Height:
                    key = FragmentHelper.LookupKey003;
                    break;
                
                case ParameterId.Depth:
                    key = FragmentHelper.LookupKey004;
                    break;
                
                case ParameterId.RadiusAlt:
                    key = FragmentHelper.PositiveVariableName;
                    break;
                
                case ParameterId.Width:
                    key = FragmentHelper.LookupKey026;
                    break;
                
                case ParameterId.AngleAlt:
                    key = FragmentHelper.LookupKey007;
                    break;
                
                case ParameterId.Angle:
                    key = FragmentHelper.LookupKey008;
                    break;
            }

            // Unmapped ids still produce a spec with the default key. The default spec is returned
            // only if that key is empty.
            if (!string.IsNullOrEmpty(key))
            {
                return global::App.Controls.MeasureSpec.Create(objectId, key);
            }

            return result;
        }

        /// <summary>
        /// Clears the two flags under the same conditions as RebuildJoins, applies the face and
        /// face-set features, then stores a mode code in LookupKey011.
        /// </summary>
        protected override void ApplyChanges()
        {
            if (InputParameters() != null && InputParameters().IsModified())
            {
                ResetStartFlag();
            }

            if (InputParameters() != null && InputParameters().IsValid())
            {
                ResetEndFlag();
            }

            ApplyFaceFeature();
            ApplyFaceSetFeature();
            // The later checks overwrite earlier ones. No feature gives 0, a face only gives 2, a
            // face set only gives 3, and both give 1: the code passes through 2 and 3 and ends at
            // 1.
            int Mode = 0;
            if (Face() != null)
            {
                Mode = 2;
            }

            if (FaceSet() != null)
            {
                Mode = 3;
            }

            if (Face() != null && FaceSet() != null)
            {
                Mode = 1;
            }

            AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey011, true, false, true).Set(new Parameter(Mode));
        }

        /// <summary>
        /// Copies a visible face set into its fragment variables and then deactivates it. A face
        /// set that exists but is not visible leaves every variable, including the control,
        /// untouched.
        /// </summary>
        private void ApplyFaceSetFeature()
        {
            ParameterValue control = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey048, true, false, true);
            if (FaceSet() != null)
            {
                if (FaceSet().IsVisible())
                {
                    UnitConverter aucc = new UnitConverter(_fragment.Document);
                    // LookupKey048 is set to 1 only in this branch. It is set to 0 when there is
                    // no face set.
                    control.Set(new Parameter(1));
                    App.Controls.OperationType material = new App.Controls.OperationType(FaceSet().GetAxis());
                    ParameterValue Material = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey052, true, false, true);
                    ParameterValue ZPlus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey054, true, false, true);
                    ParameterValue ZMinus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey053, true, false, true);
                    ParameterValue XPlus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey055, true, false, true);
                    ParameterValue XMinus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey056, true, false, true);
                    ParameterValue YPlus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey057, true, false, true);
                    ParameterValue YMinus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey058, true, false, true);
                    ParameterValue RotatedToCutPlane = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey059, true, false, true);
                    ParameterValue Angle = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey049, true, false, true);
                    ParameterValue ExtentLength = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey050, true, false, true);
                    ParameterValue ExtentAngle = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey051, true, false, true);
                    ParameterValue ZPlusShiftLength = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey063, true, false, true);
                    ParameterValue XPlusShiftLength = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey061, true, false, true);
                    ParameterValue YPlusShiftLength = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey062, true, false, true);
                    ParameterValue ZMinusShiftLength = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey064, true, false, true);
                    ParameterValue XMinusShiftLength = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey065, true, false, true);
                    
                    // LookupKey061 is also set to 1 by ApplyFaceFeature, so both features write
                    // the same variable.
                    XPlusShiftLength.Set(new Parameter(1));
                    Material.Set(material.DisplayName());
                    // Lengths are divided by the document unit scale. secondParameter goes to
                    // LookupKey054 and firstParameter to LookupKey053, in that crossed order.
                    ZPlus.Set(new Parameter(FaceSet().GetShape().secondParameter / aucc.Scale));
                    ZMinus.Set(new Parameter(FaceSet().GetShape().firstParameter / aucc.Scale));
                    XPlus.Set(new Parameter(FaceSet().GetShape().thirdParameter / aucc.Scale));
                    XMinus.Set(new Parameter(FaceSet().GetShape().fourthParameter / aucc.Scale));
                    YPlus.Set(new Parameter(FaceSet().GetShape().fifthParameter / aucc.Scale));
                    YMinus.Set(new Parameter(FaceSet().GetShape().sixthParameter / aucc.Scale));
                    RotatedToCutPlane.Set(new Parameter(FaceSet().GetShape().seventhParameter / aucc.Scale));
                    // Min and max values are stored unscaled, unlike the shape lengths and the
                    // tolerance.
                    Angle.Set(new Parameter(FaceSet().GetMinValue()));
                    ExtentLength.Set(new Parameter(FaceSet().GetMaxValue()));
                    ExtentAngle.Set(new Parameter(0));
                    YPlusShiftLength.Set(new Parameter(0));
                    ZPlusShiftLength.Set(new Parameter(FaceSet().GetTolerance()/aucc.Scale));
                    ZMinusShiftLength.Set(new Parameter(0));
                    XMinusShiftLength.Set(new Parameter(0));
                    // Deactivated only after all values are copied, so the reads above still see
                    // the active face set.
                    FaceSet().SetActive(false);
                }
            }
            else
            {
                control.Set(new Parameter(0));
            }
        }

        /// <summary>
        /// Zeroes LookupKey066, the flag tied to IsModified in RebuildJoins and ApplyChanges.
        /// </summary>
        private void ResetStartFlag()
        {
            (AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey066, true, false, true)).Set(new Parameter(0));
        }

        /// <summary>
        /// Zeroes LookupKey047, the flag tied to IsValid.
        /// </summary>
        private void ResetEndFlag()
        {
            (AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey047, true, false, true)).Set(new Parameter(0));
        }

        /// <summary>
        /// Same procedure as ApplyFaceSetFeature, using the single face, LookupKey067 as the
        /// control and its own block of variables.
        /// </summary>
        private void ApplyFaceFeature()
        {
            ParameterValue control = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey067, true, false, true);
            if (Face() != null)
            {
                if (Face().IsVisible())
                {
                    UnitConverter converter = new UnitConverter(_fragment.Document);
                    control.Set(new Parameter(1));
                    // The face's axis is wrapped in an OperationType whose display name goes into
                    // LookupKey071.
                    App.Controls.OperationType material = new App.Controls.OperationType(Face().GetAxis());
                    ParameterValue materialValue = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey071, true, false, true);
                    ParameterValue zPlus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey073, true, false, true);
                    ParameterValue zMinus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey072, true, false, true);
                    ParameterValue xPlus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey074, true, false, true);
                    ParameterValue xMinus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey075, true, false, true);
                    ParameterValue yPlus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey076, true, false, true);
                    ParameterValue yMinus = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey077, true, false, true);
                    ParameterValue rotatedToCutPlane = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey078, true, false, true);
                    ParameterValue angleValue = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey068, true, false, true);
                    ParameterValue extentLength = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey069, true, false, true);
                    ParameterValue extentAngle = AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey070, true, false, true);
                    ParameterValue xPlusShiftLength =
                        AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey061, true, false, true);
                    ParameterValue yPlusShiftLength =
                        AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey080, true, false, true);
                    ParameterValue zPlusShiftLength =
                        AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey081, true, false, true);
                    ParameterValue zMinusShiftLength =
                        AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey082, true, false, true);
                    ParameterValue xMinusShiftLength =
                        AttributeFinder.GetFragmentVariableValue(_fragment, FragmentHelper.LookupKey083, true, false, true);
                    xPlusShiftLength.Set(new Parameter(1));
                    materialValue.Set(material.DisplayName());
                    // Shape lengths and tolerance are divided by the unit scale, with the same
                    // crossed first/second mapping as in ApplyFaceSetFeature.
                    zPlus.Set(new Parameter(Face().GetShape().secondParameter / converter.Scale));
                    zMinus.Set(new Parameter(Face().GetShape().firstParameter / converter.Scale));
                    xPlus.Set(new Parameter(Face().GetShape().thirdParameter / converter.Scale));
                    xMinus.Set(new Parameter(Face().GetShape().fourthParameter / converter.Scale));
                    yPlus.Set(new Parameter(Face().GetShape().fifthParameter / converter.Scale));
                    yMinus.Set(new Parameter(Face().GetShape().sixthParameter / converter.Scale));
                    rotatedToCutPlane.Set(new Parameter(Face().GetShape().seventhParameter / converter.Scale));
                    zMinusShiftLength.Set(new Parameter(0));
                    xMinusShiftLength.Set(new Parameter(0));
                    yPlusShiftLength.Set(new Parameter(0));
                    // Min and max values are written unscaled to LookupKey068 and LookupKey069.
                    double angle = Face().GetMinValue();
                    double extent = Face().GetMaxValue();
                    angleValue.Set(new Parameter(angle));
                    extentLength.Set(new Parameter(extent));
                    extentAngle.Set(new Parameter(0));
                    zPlusShiftLength.Set(new Parameter(Face().GetTolerance() / converter.Scale));
                    // The face is deactivated after its values have been copied.
                    Face().SetActive(false);
                }
            }
            else
            {
                control.Set(new Parameter(0));
            }
        }

        /// <summary>
        /// A null fragment returns without marking anything. Otherwise the names go to
        /// MarkFromConnector.
        /// </summary>
        public override void ApplyNames(string[] p)
        {
            Fragment3D fragment = _fragment;
            if (fragment == null)
            {
                return;
            }

            TFlexExtensions.MarkFromConnector(fragment, p);
        }

        /// <summary>
        /// Four face pairs form a cycle, end, start, bottom, top and back to end, so each face
        /// appears once as a first item and once as a second.
        /// </summary>
        public override List<KeyValuePair<Axis2, Axis2>> GetPairs()
        {
            return new List<KeyValuePair<Axis2, Axis2>>()
            {
                new KeyValuePair<Axis2, Axis2>(this.Builder().GetEndFace(), this.Builder().GetStartFace()),
                new KeyValuePair<Axis2, Axis2>(this.Builder().GetStartFace(), this.Builder().GetBottomFace()),
                new KeyValuePair<Axis2, Axis2>(this.Builder().GetBottomFace(), this.Builder().GetTopFace()),
                new KeyValuePair<Axis2, Axis2>(this.Builder().GetTopFace(), this.Builder().GetEndFace()),
            };
        }

        /// <summary>
        /// An iterator, so Builder() is called only while a caller enumerates. It yields the start
        /// interval and then the four faces used in GetPairs.
        /// </summary>
        public override IEnumerable<Axis2> EnumeratePoints()
        {
            yield return base.Builder().GetStartInterval();
            yield return base.Builder().GetEndFace();
            yield return base.Builder().GetStartFace();
            yield return base.Builder().GetBottomFace();
            yield return base.Builder().GetTopFace();
        }
    }
}
