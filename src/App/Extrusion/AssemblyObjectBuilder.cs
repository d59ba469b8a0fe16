using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Extrusion
{
    /// <summary>
    /// A fastener set a hole pattern places at each hole (049's hole pattern and
    /// its provider): its name and kind, its holes, its parts by where they stack, the hole depth, the base length and
    /// the parameter value (the pattern's property it is stored under).
    /// </summary>
    public class AssemblyObjectBuilder
    {
        /// <summary>
        /// The position is the key, so the set holds at most one part per stacking position.
        /// </summary>
        private readonly Dictionary<AttributeKind, AssemblyPart> parts = new Dictionary<AttributeKind, AssemblyPart>();
        /// <summary>
        /// Holes keep the order they were added in, and a duplicate is kept and counted twice.
        /// </summary>
        private readonly List<IHoleLayoutSpec> holes = new List<IHoleLayoutSpec>();
        private string name = string.Empty;
        private ConnectorKind kind = ConnectorKind.Bolt;
        private double depth;
        private double baseLength;
        private double parameterValue;

        public AssemblyObjectBuilder()
        {
        }

        /// <summary>
        /// A null name is stored as the empty string, so GetName never returns null. Depth and base
        /// length stay 0 until they are set.
        /// </summary>
        public AssemblyObjectBuilder(string name, ConnectorKind kind, double parameterValue)
        {
            this.name = name ?? string.Empty;
            this.kind = kind;
            this.parameterValue = parameterValue;
        }

        /// <summary>
        /// The hole is added as given, with no null or duplicate check.
        /// </summary>
        public void AddHole(IHoleLayoutSpec hole) => holes.Add(hole);

        /// <summary>Takes the parameter value the operation stores (its property); the rest stays.</summary>
        public AssemblyObjectBuilder FromOperation(Operation operation)
        {
            // A null operation makes the ?. give null. So a missing operation or a null result
            // keeps the current value rather than resetting it.
            double? stored = operation?.GetRealProperty(Strings.StringTable.Text66());
            if (stored.HasValue)
                parameterValue = stored.Value;
            // Returns this same builder, so the call can be chained after construction.
            return this;
        }

        public string GetName() => name;

        public ConnectorKind GetConnectorKind() => kind;

        public int GetHoleCount() => holes.Count;

        /// <summary>
        /// Returns the live list, so changes made through it also change GetHoleCount.
        /// </summary>
        public IList<IHoleLayoutSpec> GetHoleSpecs() => holes;

        public double GetParameterValue() => parameterValue;

        public double GetDepth() => depth;

        public void SetDepth(double value) => depth = value;

        public double GetBaseLength() => baseLength;

        public void SetBaseLength(double value) => baseLength = value;

        /// <summary>The parts of a side, in stacking order.</summary>
        public IEnumerable<KeyValuePair<AttributeKind, AssemblyPart>> GetParts() => parts;

        public bool HasUpper1Part() => parts.ContainsKey(AttributeKind.Upper1);

        /// <summary>
        /// Each part getter returns null when that position has no part, so check the matching Has
        /// method first.
        /// </summary>
        public AssemblyPart GetUpper1Part() => parts.TryGetValue(AttributeKind.Upper1, out AssemblyPart part) ? part : null;

        public bool HasUpper2Part() => parts.ContainsKey(AttributeKind.Upper2);

        public AssemblyPart GetUpper2Part() => parts.TryGetValue(AttributeKind.Upper2, out AssemblyPart part) ? part : null;

        public bool HasUpper3Part() => parts.ContainsKey(AttributeKind.Upper3);

        public AssemblyPart GetUpper3Part() => parts.TryGetValue(AttributeKind.Upper3, out AssemblyPart part) ? part : null;

        public bool HasUpper4Part() => parts.ContainsKey(AttributeKind.Upper4);

        public AssemblyPart GetUpper4Part() => parts.TryGetValue(AttributeKind.Upper4, out AssemblyPart part) ? part : null;

        public bool HasMainPart() => parts.ContainsKey(AttributeKind.Main);

        public AssemblyPart GetMainPart() => parts.TryGetValue(AttributeKind.Main, out AssemblyPart part) ? part : null;

        public bool HasMiddle1Part() => parts.ContainsKey(AttributeKind.Middle1);

        public AssemblyPart GetMiddle1Part() => parts.TryGetValue(AttributeKind.Middle1, out AssemblyPart part) ? part : null;

        public bool HasMiddle2Part() => parts.ContainsKey(AttributeKind.Middle2);

        public AssemblyPart GetMiddle2Part() => parts.TryGetValue(AttributeKind.Middle2, out AssemblyPart part) ? part : null;

        public bool HasLower1Part() => parts.ContainsKey(AttributeKind.Lower1);

        public AssemblyPart GetLower1Part() => parts.TryGetValue(AttributeKind.Lower1, out AssemblyPart part) ? part : null;

        public bool HasLower2Part() => parts.ContainsKey(AttributeKind.Lower2);

        public AssemblyPart GetLower2Part() => parts.TryGetValue(AttributeKind.Lower2, out AssemblyPart part) ? part : null;

        public bool HasLower3Part() => parts.ContainsKey(AttributeKind.Lower3);

        public AssemblyPart GetLower3Part() => parts.TryGetValue(AttributeKind.Lower3, out AssemblyPart part) ? part : null;

        public bool HasLower4Part() => parts.ContainsKey(AttributeKind.Lower4);

        public AssemblyPart GetLower4Part() => parts.TryGetValue(AttributeKind.Lower4, out AssemblyPart part) ? part : null;
    }
}
