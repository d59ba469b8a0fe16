using System;

namespace App.Fragments
{
    /// <summary>
    /// How the bend builder sweeps a rail along a bent path (BendLineBuilder.BuildBendFragments): the side of the path
    /// the profile lies on (Center, Inner, Outer), whether it is mirrored, the side and end (a thickness and a position
    /// each), the segments an arc is divided into, the style, and whether the path runs reversed.
    /// </summary>
    public class BendAttributes
    {
        public enum Alignment
        {
            Center,
            Inner,
            Outer,
        }

        public enum Position
        {
            First,
            Middle,
            Last,
        }

        /// <summary>A side or end of the sweep: its thickness and where the profile stands on it.</summary>
        public class Part
        {
            public double Thickness { get; private set; }

            public Position Place { get; private set; } = Position.Middle;

            public void SetThickness(double value) => Thickness = value;

            public void SetPosition(Position value) => Place = value;
        }

        /// <summary>The straight segments an arc of the path is divided into.</summary>
        public class Segments
        {
            public int Count { get; private set; } = 1;

            public void SetCount(int value) => Count = Math.Max(1, value);
        }

        private readonly Part side = new Part();
        private readonly Part end = new Part();
        private readonly Segments segments = new Segments();

        public Alignment Align { get; private set; } = Alignment.Center;

        public bool Mirrored { get; private set; }

        public bool Reversed { get; private set; }

        public SweepStyle.Variant Style { get; private set; }

        public void SetAlignment(Alignment value) => Align = value;

        public void SetMirrored(bool value) => Mirrored = value;

        public void SetReversed(bool value) => Reversed = value;

        public void SetStyle(SweepStyle.Variant value) => Style = value;

        public Part GetSide() => side;

        public Part GetEnd() => end;

        public Segments GetSegments() => segments;
    }
}
