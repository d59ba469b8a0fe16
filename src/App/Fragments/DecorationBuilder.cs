using System;
using System.Collections.Generic;
using System.Drawing;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace App.Fragments
{
    /// <summary>
    /// One straight part of a railing (a post, a rail, a connector): a catalogue profile (J.ParameterValue) run in a
    /// frame (e.LcsFrame: X along the part, Y the up side) from a start to an end point, under both names the
    /// railing code calls (A/a or SetStart/SetEnd/SetStartPoint/SetEndPoint the points; the extensions
    /// and offsets at both ends, positive inward, negative lengthening the part; planes that cut its ends; the top and
    /// bottom offsets moving it along the frame's Y; e()/Compute()/Build() works out the part's ends). The part is made
    /// as a fragment of the profile between its ends (056's ProfileElement.CreateFragmentBetweenPoints, its Y towards
    /// the frame's Y) or drawn as decorations (056's outline of the profile at both ends and the lines between, in the
    /// style's colours); GetReach(direction) is how far the profile reaches from its axis in that direction (half its width
    /// along the frame's Y and half its height along the frame's Z), in model units.
    /// </summary>
    public class DecorationBuilder
    {
        public enum EdgeKindCode
        {
            Left,
            Right,
            Endform,
            EndformLeft,
            EndformRight,
            Profile,
            ProfileHalf,
            ProfileLeft,
            Sidemethod,
        }

        private readonly J.ParameterValue profile;
        private readonly e.LcsFrame frame;
        private readonly List<Plane> cutPlanes = new List<Plane>();
        private BasePoint3D start;
        private BasePoint3D end;
        private double startExtension;
        private double endExtension;
        private double topOffset;
        private double bottomOffset;
        private BasePoint3D partStart;
        private BasePoint3D partEnd;

        /// <summary>The kind of end the part is drawn with (as its name gives it).</summary>
        public EdgeKindCode edgeKind;

        public DecorationBuilder(J.ParameterValue profile, e.LcsFrame frame)
        {
            this.profile = profile;
            this.frame = frame;
        }

        public void A(BasePoint3D point) => start = point;

        public void SetStart(BasePoint3D point) => start = point;

        public void SetStartPoint(BasePoint3D point) => start = point;

        public void a(BasePoint3D point) => end = point;

        public void SetEnd(BasePoint3D point) => end = point;

        public void SetEndPoint(BasePoint3D point) => end = point;

        public double GetStartExtension() => startExtension;

        public void SetStartExtension(double value) => startExtension = value;

        public void SetStartOffset(double value) => startExtension = value;

        public double GetEndExtension() => endExtension;

        public void SetEndExtension(double value) => endExtension = value;

        public void SetEndOffset(double value) => endExtension = value;

        public void SetTopOffset(double value) => topOffset = value;

        public void SetBottomOffset(double value) => bottomOffset = value;

        public void AddCutPlane(Plane plane) => cutPlanes.Add(plane);

        /// <summary>The plane the start (end) is cut by, as a span's solver gives it; none leaves the end square.</summary>
        public void SetStartCut(Plane plane)
        {
            if (plane != null)
                cutPlanes.Add(plane);
        }

        public void SetEndCut(Plane plane) => SetStartCut(plane);

        /// <summary>The part's start and end (once worked out; the points given before) and its length between them.</summary>
        public BasePoint3D GetStart() => partStart ?? start;

        public BasePoint3D GetEnd() => partEnd ?? end;

        public double GetLength() => GetStart() == null || GetEnd() == null ? 0.0 : GetStart().Distance(GetEnd());

        /// <summary>
        /// The part's ends: the points moved along the part by the extensions (positive inward), each end then cut by the
        /// cut plane nearest to it (where the part's line meets it), the whole moved along the frame's Y by the top and
        /// bottom offsets.
        /// </summary>
        public void e()
        {
            partStart = null;
            partEnd = null;
            if (start == null || end == null)
                return;
            Direction along = end - start;
            if (along.Length <= 0)
                return;
            along = along.NormalizedVector();
            BasePoint3D first = start + along * startExtension;
            BasePoint3D last = end - along * endExtension;
            foreach (Plane plane in cutPlanes)
            {
                Point3D cut = plane.LineIntersection(new Axis(first, along));
                if (cut == null)
                    continue;
                if (cut.Distance(start) <= cut.Distance(end))
                    first = cut;
                else
                    last = cut;
            }
            Direction shift = frame.DirectionY * (topOffset + bottomOffset);
            partStart = first + shift;
            partEnd = last + shift;
        }

        public void Compute() => e();

        public void Build() => e();

        /// <summary>The part as a fragment of its profile between its ends (null without a profile or ends).</summary>
        public Fragment3D A(Document document, bool useVariable, LCS lcs, string name, bool useChanges, string changesName)
        {
            if (partStart == null)
                e();
            if (document == null || profile == null || partStart == null)
                return null;
            var element = new ProfileElement(profile.Section);
            return element.CreateFragmentBetweenPoints(document, partStart, partEnd, new ModelDirection(frame.DirectionY), useVariable, name ?? string.Empty, useChanges, changesName);
        }

        public Fragment3D CreateFragment(Document document, bool useVariable, LCS lcs, string name, bool useChanges, string changesName) =>
            A(document, useVariable, lcs, name, useChanges, changesName);

        /// <summary>The part drawn: its profile's outline at both ends and the lines between, in the style's colours.</summary>
        public List<Decoration> A(I.DecorationStyle style)
        {
            if (partStart == null)
                e();
            if (profile == null || partStart == null)
                return new List<Decoration>();
            List<Decoration> decorations = new ProfileElement(profile.Section).BuildDecorations(new Point3D(partStart), new Point3D(partEnd), frame.DirectionY);
            foreach (Decoration decoration in decorations)
                decoration.Color = decoration is DecorationLine ? style.GetSecondaryColor() : style.GetPrimaryColor();
            return decorations;
        }

        public List<Decoration> CreateDecorations(I.DecorationStyle style) => A(style);

        /// <summary>How far the profile reaches from its axis in the direction (half its width and height), in model units.</summary>
        public double GetReach(BaseDirection direction)
        {
            if (profile == null)
                return 0.0;
            Direction unit = new Direction(direction).NormalizedVector();
            double width = profile.Section.Dimensions.Width, height = profile.Section.Dimensions.Height;
            return (Math.Abs(unit * frame.DirectionY) * width + Math.Abs(unit * frame.DirectionZ) * height) / 2000.0;
        }
    }
}
