/*
 * Models an angular dimension between StartPoint and EndPoint, where each end plane is described
 * by an angle about the frame's Y axis and a tilt about its X axis. ComputeAnglesFromPlane derives
 * one side's angle and tilt from a plane. UpdateSpanAndFrame stores the point distance and moves
 * the shared frame's origin to the midpoint. BuildFragment, WriteConnectorParameters and
 * ApplyTransformations fold the angles into about -90..90, round them and write them, with the
 * span, into the connector parameters of a coordinate system. BuildDecorations projects the
 * width-by-height outline onto both end planes. A degenerate flag makes the fragment and parameter
 * methods return early and makes BuildDecorations return an empty array.
 */
using a;
using A;
using App.Config;
using Dialogs;
using App.Fragments;
using Localization2;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace Dimensioning
{
    /// <summary>
    /// A mutable holder of dimension geometry; most methods read fields that earlier calls have
    /// set, so call order matters.
    /// </summary>
    public class AngularDimension
    {
        /// <summary>
        /// Selects the point of the width-by-height outline that BuildDecorations moves the anchor
        /// frame's origin to. Center has no case in that switch, so it keeps the frame origin.
        /// </summary>
        public enum AnchorPosition
        {
            BottomRight,
            BottomCenter,
            BottomLeft,
            MiddleLeft,
            Center,
            MiddleRight,
            TopRight,
            TopCenter,
            TopLeft
        }

        /// <summary>
        /// The fragment whose size the constructor reads and which BuildFragment renames and
        /// instantiates.
        /// </summary>
        private FragmentBase source;
        
        /// <summary>
        /// The outline size in the frame's XY plane, read from the source and swapped when its
        /// owner kind is Rotated. MaxProjectedSpan and BuildDecorations both use it.
        /// </summary>
        private double width;
        private double height;

        /// <summary>
        /// The shared coordinate system. UpdateSpanAndFrame moves its origin, and its axes are the
        /// reference for every angle and tilt in this class.
        /// </summary>
        private CoordinateSystem frame;

        /// <summary>
        /// The distance between StartPoint and EndPoint as of the last UpdateSpanAndFrame call. The
        /// parameter writers read this stored value and do not recompute it.
        /// </summary>
        private double span;
        /// <summary>
        /// The start-side angle about frame Y and tilt about frame X. The 90/180/270 comparisons in
        /// this class treat these values as degrees.
        /// </summary>
        private double primaryAngle;
        private double primaryTilt;

        /// <summary>
        /// The end-side angle, which ComputeAnglesFromPlane stores with its sign inverted.
        /// </summary>
        private double secondaryAngle;

        private double secondaryTilt;

        /// <summary>
        /// ComputeAnglesFromPlane raises this flag when LineIntersection returns null. Nothing in
        /// this class clears it.
        /// </summary>
        private bool isDegenerate;

        private BasePoint3D startPoint;
        private BasePoint3D endPoint;
        /// <summary>
        /// Setting these points does not update span or the frame origin until UpdateSpanAndFrame
        /// or BuildFragment runs.
        /// </summary>
        public BasePoint3D StartPoint { get => startPoint; set => startPoint = value; }
        public BasePoint3D EndPoint { get => endPoint; set => endPoint = value; }

        public double Span => span;
        /// <summary>
        /// The setters store values without folding or rounding; the builders fold and round them
        /// at write time.
        /// </summary>
        public double PrimaryAngle { get => primaryAngle; set => primaryAngle = value; }

        public FragmentBase Source => source;

        public double PrimaryTilt { get => primaryTilt; set => primaryTilt = value; }

        public double SecondaryAngle { get => secondaryAngle; set => secondaryAngle = value; }

        public double SecondaryTilt { get => secondaryTilt; set => secondaryTilt = value; }

        public bool IsDegenerate => isDegenerate;


        /// <summary>
        /// A public field that BuildDecorations reads to place the outline; it defaults to the
        /// centre.
        /// </summary>
        public AnchorPosition Anchor = AnchorPosition.Center; 

        /// <summary>
        /// Swaps width and height when the source's owner kind is Rotated, so the outline matches
        /// the turned fragment.
        /// </summary>
        public AngularDimension(FragmentBase source, CoordinateSystem frame)
        {
            this.source = source;
            if (source.GetOwner() == ElementKind.Rotated)
            {
                height = source.GetWidth();
                width = source.GetHeight();
            }
            else
            {
                width = source.GetWidth();
                height = source.GetHeight();
            }

            this.frame = frame;
        }

        public void ResetPlane(Plane plane)
        {

        }

        /// <summary>
        /// Derives the angle and tilt of one end from a plane and stores them for the start side or
        /// the end side. The side depends on where the plane crosses the frame X axis relative to
        /// the ray, and each call writes only one side's pair.
        /// </summary>
        public void ComputeAnglesFromPlane(Plane plane)
        {
            bool isStartSide = true;
            // This is the unit direction from start to end; it is reversed below when the result
            // belongs to the end side.
            Direction ray = ((BaseDirection)(EndPoint - StartPoint)).NormalizedVector();

            //Определяем точку пересечения луча и плоскости манипулятора
            Point3D intersection = plane.LineIntersection(new TFlex.Model.Model3D.Geometry.Axis(frame.Origin, frame.DirectionX));
            // When LineIntersection returns null, no angles are computed and the dimension is
            // marked degenerate instead.
            if (intersection != null)
            {
                //Если точка пересечения и выбраная точка лежат по разные стороны плоскости, то инвертируем вектор направления луча
                if (VectorMath.Dot(ray, intersection - frame.Origin) >= 0)
                {
                    // A dot product of exactly zero, such as an intersection at the frame origin,
                    // also takes this branch, so the result goes to the end side.
                    ray = (Direction)(ray * -1);
                    isStartSide = false;
                }
                Direction normal = new Direction(plane.Normal);
                // The normal is turned to point against the ray; a normal perpendicular to the ray
                // (dot 0) is reversed as well.
                if (VectorMath.Dot(ray, normal) >= 0)
                {
                    normal = (Direction)(normal * -1);
                }
                // This is the unsigned angle from frame X to the normal. Its sign comes from the
                // normal's Z component rounded to 5 places, so a value such as -1e-7 rounds to
                // zero and keeps the angle positive.
                double angle = VectorMath.AngleBetween(frame.DirectionX, normal);
                if (Math.Round(normal * frame.DirectionZ, 5) < 0)
                {
                    angle *= -1;
                }
                double tilt = 0;

                // The tilt is measured from StartPoint + normal projected onto the frame XY plane,
                // taken relative to that plane's origin. A zero-length result leaves the tilt at
                // 0.
                Direction projected = ((Plane)frame.XyPlane).PointProjection(StartPoint + normal) - ((Plane)frame.XyPlane).Origin;
                if (projected.Magnitude == 0)
                {
                    tilt = 0;
                }
                else
                {
                    projected = projected.NormalizedVector();
                    // This gives the unsigned tilt from frame Z, which is then signed by quadrant
                    // using the Z and Y components of the projected direction.
                    tilt = VectorMath.AngleBetween(new Direction(frame.DirectionZ), projected);

                    double alongZ = VectorMath.Dot(new Direction(frame.DirectionZ), projected);
                    double alongY = VectorMath.Dot(new Direction(frame.DirectionY), projected);

                    alongZ = Math.Round(alongZ, 5);
                    alongY = Math.Round(alongY, 5);

                    // The tilt is rounded to whole units while the components keep 5 places, so
                    // the exact comparisons below work on cleaned values.
                    tilt = Math.Round(tilt, 0);

                    // With negative Z and positive Y the tilt is negated, so 30 becomes -30. With
                    // negative Z and Y at or below zero it is left unchanged.
                    if (alongZ < 0)
                    {
                        if (alongY > 0)
                        {
                            tilt = 0 - tilt;
                        }
                    }
                    else if (alongZ > 0)
                    {
                        // With positive Z the tilt is measured from the opposite side and the
                        // angle sign flips: Y > 0 turns 30 into -150, and Y < 0 turns 30 into 150.
                        // Y exactly 0 leaves both unchanged.
                        if (alongY > 0)
                        {
                            tilt = 0 - (180 - tilt);

                            angle *= -1;
                        }
                        else if (alongY < 0)
                        {
                            tilt = 180 - tilt;

                            angle *= -1;
                        }
                    }
                    else if (alongZ == 0)
                    {
                        // When Z is exactly zero, only Y equal to -1 changes anything: the tilt
                        // becomes 180 minus the tilt and the angle flips, so a tilt of 90 stays 90
                        // with the angle negated.
                        if (alongY == -1)
                        {
                            tilt = 180 - tilt;

                            angle *= -1;
                        }
                    }
                }
                // The start side stores the angle as it is, and the end side stores it negated.
                // Both sides store the tilt negated.
                if (isStartSide)
                {
                    primaryAngle = angle;
                    primaryTilt = 0 - tilt;
                }
                else
                {
                    secondaryAngle = 0 - angle;
                    secondaryTilt = 0 - tilt;
                }

                // Since -0.0 equals 0 in floating-point comparison, these tests also match
                // negative zero and replace it with positive zero.
                if (secondaryAngle == -0 || secondaryAngle == 0)
                {
                    secondaryAngle = 0;
                }

                if (secondaryTilt == -0 || secondaryTilt == 0)
                {
                    secondaryTilt = 0;
                }
                if (primaryAngle == -0 || primaryAngle == 0)
                {
                    primaryAngle = 0;
                }

                // Returning here when the primary tilt is zero has the same effect as falling
                // through to the end of the method.
                if (primaryTilt == -0 || primaryTilt == 0)
                {
                    primaryTilt = 0;
                    return;
                }
            }
            else
            {
                isDegenerate = true;
            }

        }

        /// <summary>
        /// The parameter writers read span as it was last stored here, and BuildFragment calls this
        /// method first. For example, points (0,0,0) and (10,0,0) give span 10 and move the frame
        /// origin to (5,0,0).
        /// </summary>
        public void UpdateSpanAndFrame()
        {
            span = StartPoint.Distance(EndPoint);
            // With a null frame the span is still updated and only the origin move is skipped.
            if (frame != null)
            {
                frame.Origin = StartPoint + (BaseDirection)((BaseDirection)(EndPoint - StartPoint) / 2);
            }
        }

        /// <summary>
        /// Writes the current angles, tilts and span into the connector parameters of a points LCS,
        /// creating that LCS when the fragment has no points-based target.
        /// </summary>
        public void WriteConnectorParameters(Fragment3D fragment)
        {
            if (isDegenerate)
            {
                return;
            }

            // A missing target, or one that is not a PointsLCS, gets a new points coordinate
            // system in the fragment's document, created with auxiliary set to true. An existing
            // PointsLCS goes through CreatePointsLcs instead. Both are built at StartPoint.
            LCS lcs = (fragment.TargetLCS == null || !(fragment.TargetLCS is PointsLCS)) ?
                frame.CreatePointsInDocument(fragment.Document, new Point3D(StartPoint), true) : frame.CreatePointsLcs(fragment.TargetLCS as PointsLCS, new Point3D(StartPoint));
            if (lcs == null)
            {
                return;
            }

            lcs.Regenerate(false);

            double primary = primaryAngle;
            double secondary = secondaryAngle;

            // Folds each angle by a half or a full turn: 120 becomes -60, 200 becomes 20 and 300
            // becomes -60. Values of 90 or less, including negatives, pass unchanged.
            if (primaryAngle > 90 && primaryAngle <= 180)
            {
                primary = -(180 - primaryAngle);
            }
            else if (primaryAngle > 180 && primaryAngle <= 270)
            {
                primary = primaryAngle - 180;
            }
            else if (primaryAngle > 270)
            {
                primary = -(360 - primaryAngle);
            }
            if (secondaryAngle > 90 && secondaryAngle <= 180)
            {
                secondary = -(180 - secondaryAngle);
            }
            else if (secondaryAngle > 180 && secondaryAngle <= 270)
            {
                secondary = secondaryAngle - 180;
            }
            else if (secondaryAngle > 270)
            {
                secondary = -(360 - secondaryAngle);
            }
            TFlex.Model.ConnectorParameters parameters = lcs.ChangeConnectorParameters();

            double firstTilt = primaryTilt;
            double secondTilt = secondaryTilt;

            // Rounding to 5 places removes noise such as 1e-9, and the Abs checks below replace a
            // negative zero left by rounding with positive zero.
            double roundedPrimary = Math.Round(primary, 5);
            double roundedSecondary = Math.Round(secondary, 5);
            double roundedFirstTilt = Math.Round(firstTilt, 5);
            double roundedSecondTilt = Math.Round(secondTilt, 5);

            if (Math.Abs(roundedPrimary) == 0)
            {
                roundedPrimary = 0;
            }

            if (Math.Abs(roundedSecondary) == 0)
            {
                roundedSecondary = 0;
            }

            if (Math.Abs(roundedFirstTilt) == 0)
            {
                roundedFirstTilt = 0;
            }

            if (Math.Abs(roundedSecondTilt) == 0)
            {
                roundedSecondTilt = 0;
            }

            // A side whose folded angle is zero also gets zero tilt, so a tilt is never written
            // without its angle.
            if (Math.Abs(roundedPrimary) == 0)
            {
                roundedFirstTilt = 0;
            }

            if (Math.Abs(roundedSecondary) == 0)
            {
                roundedSecondTilt = 0;
            }
            // Sign convention for the written values: both angles and the second tilt are negated,
            // while the first tilt keeps its sign. The zero tests stop a zero from being written
            // as -0.
            double primaryValue = roundedPrimary != 0 ? -roundedPrimary : 0;
            double firstTiltValue = roundedFirstTilt != 0 ? roundedFirstTilt : 0;
            double secondaryValue = roundedSecondary != 0 ? -roundedSecondary : 0;
            double secondTiltValue = roundedSecondTilt != 0 ? -roundedSecondTilt : 0;


            parameters.SetRealValue(FragmentHelper.LookupKey002, primaryValue);
            parameters.SetRealValue(FragmentHelper.LookupKey004, firstTiltValue);
            parameters.SetRealValue(FragmentHelper.LookupKey001, secondaryValue);
            parameters.SetRealValue(FragmentHelper.LookupKey003, secondTiltValue);

            // The span is divided by the factor from UnitScale.GetUnitToMeter for the fragment's
            // document before it is stored.
            parameters.SetRealValue(FragmentHelper.PositiveVariableName, span / UnitScale.GetUnitToMeter(fragment.Document));
        }

        /// <summary>
        /// Writes angles and span to the fragment's existing target LCS and fixes the fragment to
        /// it. It then spreads the difference between the connector's current length and the span
        /// over the offset and length variables and adds moves along X. resetOffsets controls
        /// whether LookupKey047 and LookupKey066 are zeroed.
        /// </summary>
        public void ApplyTransformations(Fragment3D fragment, bool resetOffsets = true)
        {
            if (isDegenerate)
            {
                return;
            }

            // Unlike WriteConnectorParameters, this method creates no LCS, so a fragment without a
            // target is left alone.
            LCS targetLcs = fragment.TargetLCS;
            if (targetLcs == null)
            {
                return;
            }

            if (targetLcs is ReferenceLCS)
            {
                // A reference LCS is resolved first, so the parameters land on the LCS it resolves
                // to.
                targetLcs = (LCS)LcsResolver.Resolve(targetLcs);
            }

            // The folding is the same as in WriteConnectorParameters: 120 becomes -60, 200 becomes
            // 20 and 300 becomes -60.
            double primary = primaryAngle;
            double secondary = secondaryAngle;

            if (primaryAngle > 90 && primaryAngle <= 180)
            {
                primary = 0 - (180 - primaryAngle);
            }
            else if (primaryAngle > 180 && primaryAngle <= 270)
            {
                primary = primaryAngle - 180;
            }
            else if (primaryAngle > 270)
            {
                primary = 0 - (360 - primaryAngle);
            }
            if (secondaryAngle > 90 && secondaryAngle <= 180)
            {
                secondary =  0 - (180 - secondaryAngle);
            }
            else if (secondaryAngle > 180 && secondaryAngle <= 270)
            {
                secondary = secondaryAngle - 180;
            }
            else if (secondaryAngle > 270)
            {
                secondary = 0 - (360 - secondaryAngle);
            }


            // Reads the offset and length variable values, plus the offset's parameter value
            // through AttributeFinder as shift, which later becomes a move along X.
            FragmentVariableValue offsetValue = fragment.GetVariableValue(FragmentHelper.LookupKey008, true);
            FragmentVariableValue lengthValue = fragment.GetVariableValue(FragmentHelper.LookupKey007, true);
            double shift = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey008, true, false, true).GetParameter().Value;

            // The offset is captured before it is zeroed because the centre branch below adds it
            // back into the move.
            double previousOffset = ParameterUtil.ToDouble(offsetValue.RealValue);
            ParameterUtil.ToDouble(lengthValue.RealValue);

            // Both values are unbound from any variable and reset to 0 before the new parameters
            // are written; they are filled again below from the measured length.
            if (offsetValue.RealValue.Variable != null)
            {
                offsetValue.RealValue.Variable = null;
            }
            offsetValue.RealValue = new Parameter(0);

            if (lengthValue.RealValue.Variable != null)
            {
                lengthValue.RealValue.Variable = null;
            }
            lengthValue.RealValue = new Parameter(0);
            TFlex.Model.ConnectorParameters parameters = targetLcs.ChangeConnectorParameters();

            double firstTilt = primaryTilt;
            double secondTilt = secondaryTilt;

            primary = Math.Round(primary, 5);
            secondary = Math.Round(secondary, 5);
            firstTilt = Math.Round(firstTilt, 5);
            secondTilt = Math.Round(secondTilt, 5);
            // A zero angle after rounding zeroes its tilt. The written signs then match
            // WriteConnectorParameters: both angles and the second tilt are negated.
            if (primary == 0)
            {
                firstTilt = 0;
            }

            if (secondary == 0)
            {
                secondTilt = 0;
            }
            parameters.SetRealValue(FragmentHelper.LookupKey002, 0 - primary);
            parameters.SetRealValue(FragmentHelper.LookupKey004, firstTilt);
            parameters.SetRealValue(FragmentHelper.LookupKey001, 0 - secondary);
            parameters.SetRealValue(FragmentHelper.LookupKey003, 0 - secondTilt);

            parameters.SetRealValue(FragmentHelper.PositiveVariableName, span / UnitScale.GetUnitToMeter(fragment.Document));

            if (resetOffsets)
            {
                parameters.SetRealValue(FragmentHelper.LookupKey047, 0);
                parameters.SetRealValue(FragmentHelper.LookupKey066, 0);
            }

            // A result above 0 takes the refit path; any other result rewrites the length and
            // fixes the fragment without redistributing anything.
            int lengthIndex = parameters.Find(FragmentHelper.PositiveVariableName);

            if (lengthIndex > 0)
            {
                fragment.FixByFragmentLCSToConnector(fragment.SourceLCSName, targetLcs);
                lengthValue.AttachedVariable = null;
                offsetValue.AttachedVariable = null;

                // currentLength is read after FixByFragmentLCSToConnector. The difference d =
                // -(currentLength - span in document units) goes entirely to the offset for a
                // setup LCS name, half to each value for a centre name, and entirely to the length
                // otherwise. For example, currentLength 120 and span 100 give d = -20, which the
                // centre case splits into -10 and -10.
                double currentLength = parameters.GetRealValue(lengthIndex);

                if (fragment.SourceLCSName.Contains(ResourceStrings.SetupLcsName()))
                {
                    offsetValue.RealValue = new Parameter(0 - (currentLength - (span / UnitScale.GetUnitToMeter(fragment.Document))));
                    lengthValue.RealValue = new Parameter(0);
                }
                else if (fragment.SourceLCSName.Contains(ResourceStrings.CenterLcsName()))
                {
                    offsetValue.RealValue = new Parameter((0 - (currentLength - (span / UnitScale.GetUnitToMeter(fragment.Document)))) / 2);
                    lengthValue.RealValue = new Parameter((0 - (currentLength - (span / UnitScale.GetUnitToMeter(fragment.Document)))) / 2);

                }
                else
                {
                    offsetValue.RealValue = new Parameter(0);
                    lengthValue.RealValue = new Parameter(0 - (currentLength - (span / UnitScale.GetUnitToMeter(fragment.Document))));
                }
            }
            else
            {
                parameters.SetRealValue(FragmentHelper.PositiveVariableName, span / UnitScale.GetUnitToMeter(fragment.Document));
                fragment.FixByFragmentLCSToConnector(fragment.SourceLCSName, targetLcs);
            }

            // Adds a new base transformation group; every LCS name except the setup one gets a
            // move along X of -shift.
            TransformationGroup transformations = ((Object3D)fragment).Transformations.AddBaseTransfGroup();
            if (!fragment.SourceLCSName.Contains(ResourceStrings.SetupLcsName()))
            {
                ((TransformationGroupBase)transformations).AddMoveTransf(TransformationCoordinate.X, new Parameter(0 - shift));
            }


            FragmentReferences references = new FragmentReferences(fragment);
            // For a centre-named LCS, the distance from the segment midpoint to the main LCS
            // origin sets the move. When that origin lies on the EndPoint side of the midpoint
            // (positive dot), the move is -(distance - previousOffset); otherwise it is distance +
            // previousOffset, with distance in document units.
            if (fragment.SourceLCSName.Contains(ResourceStrings.CenterLcsName()))
            {
                Point3D lcsOrigin = new Point3D(references.MainLcs.Geometry.Origin);

                Point3D middle = StartPoint + (BaseDirection)((BaseDirection)(EndPoint - StartPoint) / 2);
                double distance = middle.Distance(lcsOrigin);

                if ((BaseDirection)(EndPoint - middle) * ((BaseDirection)(lcsOrigin - middle)) > 0)
                {
                    ((TransformationGroupBase)transformations).AddMoveTransf(TransformationCoordinate.X, new Parameter(0 - (distance / UnitScale.GetUnitToMeter(fragment.Document) - previousOffset)));
                }
                else
                {
                    ((TransformationGroupBase)transformations).AddMoveTransf(TransformationCoordinate.X, new Parameter(distance / UnitScale.GetUnitToMeter(fragment.Document) + previousOffset));
                }
                // Returning here skips the setup branch even when the name contains both markers.
                return;
            }
            if (fragment.SourceLCSName.Contains(ResourceStrings.SetupLcsName()))
            {
                // For a setup-named LCS, the move equals the distance from EndPoint to the second
                // LCS origin. It is positive when that origin lies back toward the midpoint from
                // EndPoint and negative otherwise.
                Point3D lcsOrigin = new Point3D(references.SecondLcs.Geometry.Origin);

                Point3D middle = StartPoint + (BaseDirection)((BaseDirection)(EndPoint - StartPoint) / 2);
                double distance = EndPoint.Distance(lcsOrigin);

                if ((BaseDirection)(EndPoint - middle) * ((BaseDirection)(EndPoint - lcsOrigin)) > 0)
                {
                    ((TransformationGroupBase)transformations).AddMoveTransf(TransformationCoordinate.X, new Parameter(distance / UnitScale.GetUnitToMeter(fragment.Document)));
                }
                else
                {
                    ((TransformationGroupBase)transformations).AddMoveTransf(TransformationCoordinate.X, new Parameter(0 -(distance / UnitScale.GetUnitToMeter(fragment.Document))));
                }
            }
        }

        /// <summary>
        /// Creates the fragment at StartPoint, oriented by the stored angles. It returns null when
        /// the dimension is degenerate or when CreateNamedFragmentInLcsAlt yields nothing. Span and
        /// frame are refreshed first, so callers need not call UpdateSpanAndFrame themselves.
        /// </summary>
        public Fragment3D BuildFragment(TFlex.Model.Document document, bool auxiliary = false, LCS lcs = null, string lcsName = "LKS_ENDE", bool regenerate = true, string name = "")
        {
            Fragment3D fragment = null;
            if (isDegenerate)
            {
                return fragment;
            }
            this.UpdateSpanAndFrame();
            // Without a supplied LCS, a points coordinate system is created at StartPoint with
            // auxiliary passed through, then regenerated with true.
            if (lcs == null)
            {
                lcs = (LCS)frame.CreatePointsInDocument(document, new Point3D(StartPoint), auxiliary);
                lcs.Regenerate(true);
            }

            // Uses the same folding as the other writers: 120 becomes -60, 200 becomes 20 and 300
            // becomes -60.
            double primary = primaryAngle;
            double secondary = secondaryAngle;

            if (primaryAngle > 90 && primaryAngle <= 180)
            {
                primary = 0 - (180 - primaryAngle);
            }
            else if (primaryAngle > 180 && primaryAngle <= 270)
            {
                primary = primaryAngle - 180;
            }
            else if (primaryAngle > 270)
            {
                primary = 0 - (360 - primaryAngle);
            }

            if (secondaryAngle > 90 && secondaryAngle <= 180)
            {
                secondary = 0 - (180 - secondaryAngle);
            }
            else if (secondaryAngle > 180 && secondaryAngle <= 270)
            {
                secondary = secondaryAngle - 180;
            }
            else if (secondaryAngle > 270)
            {
                secondary = 0 - (360 - secondaryAngle);
            }

            if (lcs != null)
            {
                TFlex.Model.ConnectorParameters parameters = lcs.ChangeConnectorParameters();

                double firstTilt = primaryTilt;
                double secondTilt = secondaryTilt;

                primary = Math.Round(primary, 5);
                secondary = Math.Round(secondary, 5);
                firstTilt = Math.Round(firstTilt, 5);
                secondTilt = Math.Round(secondTilt, 5);

                // Applies the same rounding, zero clean-up and sign convention as
                // WriteConnectorParameters, and additionally sets LookupKey047 and LookupKey066 to
                // 0.
                if (Math.Abs(primary) == 0)
                {
                    primary = 0;
                }

                if (Math.Abs(secondary) == 0)
                {
                    secondary = 0;
                }

                if (Math.Abs(firstTilt) == 0)
                {
                    firstTilt = 0;
                }

                if (Math.Abs(secondTilt) == 0)
                {
                    secondTilt = 0;
                }

                if (Math.Abs(primary) == 0)
                {
                    firstTilt = 0;
                }

                if (Math.Abs(secondary) == 0)
                {
                    secondTilt = 0;
                }
                double primaryValue = primary != 0 ? 0 - primary : 0;
                double firstTiltValue = firstTilt != 0 ? firstTilt : 0;
                double secondaryValue = secondary != 0 ? 0 - secondary : 0;
                double secondTiltValue = secondTilt != 0 ? 0 - secondTilt : 0;

                parameters.SetRealValue(FragmentHelper.LookupKey002, primaryValue);
                parameters.SetRealValue(FragmentHelper.LookupKey004, firstTiltValue);
                parameters.SetRealValue(FragmentHelper.LookupKey001, secondaryValue);
                parameters.SetRealValue(FragmentHelper.LookupKey003, secondTiltValue);

                parameters.SetRealValue(FragmentHelper.PositiveVariableName, span / UnitScale.GetUnitToMeter(document));

                parameters.SetRealValue(FragmentHelper.LookupKey047, 0);
                parameters.SetRealValue(FragmentHelper.LookupKey066, 0);
            }

            // An empty name keeps the source's current name; otherwise the source is renamed
            // before the fragment is created from it.
            if (!String.IsNullOrEmpty(name))
            {
                source.SetName(name);
            }
            fragment = source.CreateNamedFragmentInLcsAlt(document, lcs, lcsName, ResourceStrings.CachedText004(), false, ResourceStrings.CachedText004());
            // When regenerate is false, regeneration is skipped and left to the caller.
            if (fragment != null && regenerate)
            {
                fragment.Regenerate(false);
            }

            return fragment;
        }

        /// <summary>
        /// Returns the length of the outline's shadow on a line. It projects the four corners of
        /// the width-by-height rectangle centred at the frame origin onto an axis through
        /// StartPoint along direction, then takes the largest pairwise distance. For example, width
        /// 4, height 2 and direction equal to frame X give projections 4 apart, so the result is 4.
        /// </summary>
        public double MaxProjectedSpan(BaseDirection direction)
        {
            Point3D topRight = frame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(width / 2, height / 2));
            Point3D topLeft = frame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(0 - (width / 2), height / 2));
            Point3D bottomRight = frame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(width / 2, 0 - (height / 2)));
            Point3D bottomLeft = frame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(0 - (width / 2), 0 - (height / 2)));

            TFlex.Model.Model3D.Geometry.Axis axis = new TFlex.Model.Model3D.Geometry.Axis(StartPoint,
                (BaseDirection)direction.NormalizedVector());

            List<Point3D> projections = new List<Point3D>();
            projections.Add(axis.PointProjection(topRight));
            projections.Add(axis.PointProjection(topLeft));
            projections.Add(axis.PointProjection(bottomRight));
            projections.Add(axis.PointProjection(bottomLeft));

            List<double> distances = new List<double>();
            // Every ordered pair is measured, so each distance appears twice; NaN and infinite
            // distances are dropped.
            for (int i = 0; i < projections.Count; i++)
            {
                for (int j = 0; j < projections.Count; j++)
                {
                    if (i != j)
                    {
                        double distance = projections[i].Distance(projections[j]);
                        if (!double.IsNaN(distance) && !double.IsInfinity(distance))
                        {
                            distances.Add(distance);
                        }
                    }
                }
            }
            // If every distance was dropped, the list is empty and Enumerable.Max throws
            // InvalidOperationException.
            return distances.Max<double>();
        }

        /// <summary>
        /// Projects the width-by-height rectangle onto the start and end planes. It joins
        /// consecutive corners on each plane and matching corners between the planes, then adds a
        /// dashed line and optional axis markers. An empty array comes back when the dimension is
        /// degenerate.
        /// </summary>
        public Decoration[] BuildDecorations(DecorationStyle style = null)
        {
            if (style == null)
            {
                style = new DecorationStyle();
            }

            List<Decoration> decorations = new List<Decoration>();
            if (!isDegenerate)
            {
                Point3D apex = null;
                List<Point3D> secondProjections = null;
                Geometry2.PlaneProjector secondPlane = null;
                List<Point3D> firstProjections = null;
                Geometry2.PlaneProjector firstPlane = null;
                TFlex.Model.Model3D.Geometry.Axis splitAxis = null;
                Direction splitDirection = null;
                // Works on a new CoordinateSystem built from frame, and only this object's origin
                // is moved below.
                CoordinateSystem anchorFrame = new CoordinateSystem(frame);
                anchorFrame.RebuildPlanesAndAxes();
                Point3D topRight;
                Point3D topLeft;
                Point3D bottomRight;
                Point3D bottomLeft;
                List<Point3D> corners;

                global::Core.AxisRotationMatrix primaryRotation;
                Geometry2.Vector primaryNormal;
                global::Core.AxisRotationMatrix primaryTiltRotation;
                Geometry2.Vector primaryUp;
                global::Core.AxisRotationMatrix secondaryRotation;
                Geometry2.Vector secondaryNormal;
                global::Core.AxisRotationMatrix secondaryTiltRotation;
                Geometry2.Vector secondaryUp;
                DecorationLine[] dashedLines;

                AnchorPosition anchor = Anchor;
                // Moves the origin to the chosen outline point, while Center keeps the frame
                // origin. For example, TopRight with width 4 and height 2 puts the origin at (2,
                // 1) in frame XY.
                switch (anchor)
                {
                    case AnchorPosition.BottomRight:
                        anchorFrame.Origin = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(width / 2, 0 - (height / 2)));
                        break;
                    case AnchorPosition.BottomCenter:
                        anchorFrame.Origin = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(0, 0 - (height / 2)));
                        break;
                    case AnchorPosition.BottomLeft:
                        anchorFrame.Origin = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(0 - (width / 2), 0 - (height / 2)));
                        break;
                    case AnchorPosition.MiddleLeft:
                        anchorFrame.Origin = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(0 - (width / 2), 0));
                        break;
                    case AnchorPosition.MiddleRight:
                        anchorFrame.Origin = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(width / 2, 0));
                        break;
                    case AnchorPosition.TopRight:
                        anchorFrame.Origin = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(width / 2, height / 2));
                        break;
                    case AnchorPosition.TopCenter:
                        anchorFrame.Origin = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(0, height / 2));
                        break;
                    case AnchorPosition.TopLeft:
                        anchorFrame.Origin = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(0 - (width / 2), height / 2));
                        break;
                }

                // The frame is rebuilt after the move so XyPlane uses the new origin. The corners
                // below are laid out around that origin, which makes the anchor the rectangle's
                // centre.
                anchorFrame.RebuildPlanesAndAxes();
                apex = anchorFrame.Origin;
                topRight = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(width / 2, height / 2));
                topLeft = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(0 - (width / 2), height / 2));
                bottomRight = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(width / 2, 0 - (height / 2)));
                bottomLeft = anchorFrame.XyPlane.ToPoint3D(new TFlex.Drawing.Point(0 - (width / 2), 0 - (height / 2)));
                // The corners are in perimeter order, so each consecutive pair plus the
                // last-to-first pair form the four edges.
                corners = new List<Point3D> { topRight, topLeft, bottomLeft, bottomRight };
                // The start plane's normal is -X rotated about frame Y by primaryAngle, then about
                // frame X by primaryTilt. Its up direction is frame Y turned by the tilt only.
                primaryRotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)(BaseDirection)frame.DirectionY, primaryAngle);
                primaryNormal = (Geometry2.Vector)(BaseDirection)((BaseDirection)frame.DirectionX * -1);
                primaryNormal *= (Geometry2.Matrix)primaryRotation;
                primaryTiltRotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)(BaseDirection)frame.DirectionX, primaryTilt);
                primaryNormal *= (Geometry2.Matrix)primaryTiltRotation;
                primaryUp = (Geometry2.Vector)(BaseDirection)frame.DirectionY * (Geometry2.Matrix)primaryTiltRotation;

                secondProjections = new List<Point3D>();
                firstProjections = new List<Point3D>();
                // secondPlane holds the start plane through StartPoint. firstPlane below holds the
                // end plane through EndPoint, built from +X with the secondary angle and tilt.
                secondPlane = new Geometry2.PlaneProjector(new Plane(StartPoint, (Direction)primaryNormal, (Direction)primaryUp));
                secondaryRotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)(BaseDirection)frame.DirectionY, secondaryAngle);
                secondaryNormal = (Geometry2.Vector)(BaseDirection)frame.DirectionX;
                secondaryNormal *= (Geometry2.Matrix)secondaryRotation;
                secondaryTiltRotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)(BaseDirection)frame.DirectionX, secondaryTilt);
                secondaryNormal *= (Geometry2.Matrix)secondaryTiltRotation;
                secondaryUp = (Geometry2.Vector)(BaseDirection)frame.DirectionY * (Geometry2.Matrix)secondaryTiltRotation;

                firstPlane = new Geometry2.PlaneProjector(new Plane(EndPoint, (Direction)secondaryNormal, (Direction)secondaryUp));

                // This is the line where the two end planes meet. When it exists, the closest
                // points between it and the start-to-end line give the gap and the direction
                // toward the meeting line.
                splitAxis = ((BasePlane)firstPlane).PlaneIntersection(secondPlane);
                if (splitAxis != null)
                {
                    TFlex.Model.Model3D.Geometry.Axis line = new TFlex.Model.Model3D.Geometry.Axis(StartPoint,
                        (BaseDirection)((BaseDirection)(EndPoint - StartPoint)).NormalizedVector());
                    Point3D nearOnLine = line.LineNearPoints(splitAxis);
                    Point3D nearOnAxis = splitAxis.LineNearPoints(line);
                    splitDirection = nearOnAxis - nearOnLine;

                    double gap = nearOnLine.Distance(nearOnAxis);
                    double extent = MaxProjectedSpan(nearOnAxis - nearOnLine);

                    // When the gap is smaller than the outline's extent along that direction, the
                    // outline would cross the meeting line. In that case, corners with a
                    // non-negative dot from the anchor go onto the meeting line in both lists, and
                    // the rest are projected onto each plane.
                    if (gap < extent)
                    {
                        corners.ForEach(obj =>
                        {
                            if (VectorMath.Dot(obj - apex, splitDirection) < 0)
                            {
                                firstProjections.Add(((BasePlane)firstPlane).PointProjection(obj));
                                secondProjections.Add(((BasePlane)secondPlane).PointProjection(obj));
                            }
                            else
                            {
                                firstProjections.Add(splitAxis.PointProjection(obj));
                                secondProjections.Add(splitAxis.PointProjection(obj));
                            }
                        });
                    }
                    else
                    {
                        // Otherwise each plane receives the corners projected along the segment
                        // direction, with opposite directions for the two planes.
                        firstProjections = firstPlane.ProjectPoints(corners.ToList<BasePoint3D>(), StartPoint - EndPoint);
                        secondProjections = secondPlane.ProjectPoints(corners.ToList<BasePoint3D>(), EndPoint - StartPoint);
                    }

                }
                else
                {
                    // Planes with no meeting line use the same along-segment projection.
                    firstProjections = firstPlane.ProjectPoints(corners.ToList<BasePoint3D>(), StartPoint - EndPoint);
                    secondProjections = secondPlane.ProjectPoints(corners.ToList<BasePoint3D>(), EndPoint - StartPoint);
                }

                // Walks both lists up to the shorter length, wrapping next to 0 at the end. A null
                // projection skips only the lines that would use it.
                for (int index = 0; index < firstProjections.Count && index < secondProjections.Count; index++)
                {
                    int next = index + 1;
                    if (next == firstProjections.Count || next == secondProjections.Count)
                    {
                        next = 0;
                    }

                    if (secondProjections[index] != null && secondProjections[next] != null)
                    {
                        DecorationLine secondEdge = new DecorationLine(ResourceStrings.OutlineLineName(), new FloatVector(secondProjections[index]), new FloatVector(secondProjections[next]));
                        // Outline edges take their width and colour from the style's arrow
                        // settings; connector lines take theirs from its line settings.
                        secondEdge.LineWidth = style.GetArrowLength();
                        secondEdge.Color = style.GetArrowColor();

                        decorations.Add(secondEdge);
                    }
                    if (firstProjections[index] != null && firstProjections[next] != null)
                    {
                        DecorationLine firstEdge = new DecorationLine(ResourceStrings.OutlineLineName(), new FloatVector(firstProjections[index]), new FloatVector(firstProjections[next]));
                        firstEdge.LineWidth = style.GetArrowLength();
                        firstEdge.Color = style.GetArrowColor();

                        decorations.Add(firstEdge);
                    }
                    if (secondProjections[index] != null && firstProjections[index] != null)
                    {
                        DecorationLine connector = new DecorationLine(ResourceStrings.ConnectorLineName(), new FloatVector(secondProjections[index]), new FloatVector(firstProjections[index]));
                        connector.LineWidth = style.GetLineWidth();
                        connector.Color = style.GetLineColor();

                        decorations.Add(connector);
                    }
                }

                // Draws a dashed line through the anchor along frame X, reaching 0.6 times span on
                // each side, so span 10 gives a line from -6 to +6. It is styled from the text
                // size and colour.
                dashedLines = DecorationStyles.GetInstance().CreateDashedLines(apex + (BaseDirection)frame.DirectionX * (0 - span) * 0.6,
                    apex + (BaseDirection)frame.DirectionX * span * 0.6,
                    style.GetTolerance(), 1);

                foreach (DecorationLine dashedLine in dashedLines)
                {
                    dashedLine.LineWidth = style.GetTextSize();
                    dashedLine.Color = style.GetTextColor();
                }

                // The anchor frame's axis markers are added only when the style reports visible,
                // and they go in before the dashed lines.
                if (style.GetIsVisible())
                {
                    decorations.AddRange(anchorFrame.CreateAxisDecorations(100, 2f, 3f));
                }

                decorations.AddRange(dashedLines);
            }

            return decorations.ToArray();
        }
    }
}
