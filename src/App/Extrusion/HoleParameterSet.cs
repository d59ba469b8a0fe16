using System.Collections.Generic;
using TFlex.Model;

namespace App.Extrusion
{
    /// <summary>
    /// Where each part of a fastener set sits along its hole (049's hole pattern
    /// moves each placed part by its offset). Only the parts the set has carry an offset.
    /// </summary>
    public class HoleParameterSet
    {
        /// <summary>
        /// Holds an entry only for positions given through SetOffset, one per position.
        /// </summary>
        private readonly Dictionary<AttributeKind, double> offsets = new Dictionary<AttributeKind, double>();

        /// <summary>
        /// The indexer replaces an earlier offset for the same position instead of throwing.
        /// </summary>
        public void SetOffset(AttributeKind kind, double offset) => offsets[kind] = offset;

        /// <summary>The total length the set stacks to.</summary>
        public double Length { get; set; }

        /// <summary>
        /// The Has methods tell whether a position was set, even when its offset is 0.
        /// </summary>
        public bool HasUpper1Offset() => offsets.ContainsKey(AttributeKind.Upper1);

        /// <summary>
        /// A position with no offset yields a Parameter of 0.0, the same as an explicit zero, so
        /// only the matching Has method tells them apart. Every getter builds a new Parameter on
        /// each call.
        /// </summary>
        public Parameter GetUpper1Offset() => offsets.TryGetValue(AttributeKind.Upper1, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasUpper2Offset() => offsets.ContainsKey(AttributeKind.Upper2);

        public Parameter GetUpper2Offset() => offsets.TryGetValue(AttributeKind.Upper2, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasUpper3Offset() => offsets.ContainsKey(AttributeKind.Upper3);

        public Parameter GetUpper3Offset() => offsets.TryGetValue(AttributeKind.Upper3, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasUpper4Offset() => offsets.ContainsKey(AttributeKind.Upper4);

        public Parameter GetUpper4Offset() => offsets.TryGetValue(AttributeKind.Upper4, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasMainOffset() => offsets.ContainsKey(AttributeKind.Main);

        public Parameter GetMainOffset() => offsets.TryGetValue(AttributeKind.Main, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasMiddle1Offset() => offsets.ContainsKey(AttributeKind.Middle1);

        public Parameter GetMiddle1Offset() => offsets.TryGetValue(AttributeKind.Middle1, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasMiddle2Offset() => offsets.ContainsKey(AttributeKind.Middle2);

        public Parameter GetMiddle2Offset() => offsets.TryGetValue(AttributeKind.Middle2, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasLower1Offset() => offsets.ContainsKey(AttributeKind.Lower1);

        public Parameter GetLower1Offset() => offsets.TryGetValue(AttributeKind.Lower1, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasLower2Offset() => offsets.ContainsKey(AttributeKind.Lower2);

        public Parameter GetLower2Offset() => offsets.TryGetValue(AttributeKind.Lower2, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasLower3Offset() => offsets.ContainsKey(AttributeKind.Lower3);

        public Parameter GetLower3Offset() => offsets.TryGetValue(AttributeKind.Lower3, out double offset) ? new Parameter(offset) : new Parameter(0.0);

        public bool HasLower4Offset() => offsets.ContainsKey(AttributeKind.Lower4);

        public Parameter GetLower4Offset() => offsets.TryGetValue(AttributeKind.Lower4, out double offset) ? new Parameter(offset) : new Parameter(0.0);
    }
}
