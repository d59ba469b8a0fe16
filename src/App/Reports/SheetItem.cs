/*
 * Wraps one cutting result, a bar with its laid pieces, as a product item for the report. The
 * constructor copies the quantity, length and waste. Reading Children rebuilds OffsetSource rows
 * from the result's positions and angles each time. The short-named methods forward to the
 * setters. Equality compares titles, or labels and titles together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using App.ReportEngine;
using b;
using WELBETOR.RalreRio.Plugins.Documentation;
using App.Reports.Strings;
using TFlex.Model.Data.ProductStructure;
using TFlex.Model.Model3D;

namespace App.Reports {
    public class SheetItem : IProductItem, IEqualityComparer<IProductItem>
    {
        public const string RunningNumberKey = "laufendenummer";

        private readonly CutPatternTemplateFile _Template;
        private readonly CutResult _Result;
        private readonly List<Operation> _Operations = new List<Operation>();
        /// <summary>
        /// Gets a new identifier per instance, but unlike OffsetSource it may be reassigned.
        /// </summary>
        private Guid _Identifier = Guid.NewGuid();
        private string _Name;
        private int _Number;
        private int _Index;
        private IProductItem _Parent;
        private F.Placement _Transform;
        private string _Label;
        private string _Title;
        private int _Count;
        private string _Comment;
        private double _Length;
        private double _Waste;
        private double _Weight;
        private int _Precision;
        private StructureNode2 _Node;

        /// <summary>
        /// A null result throws. The unsigned quantity is clamped, so values above int.MaxValue
        /// store int.MaxValue as Count.
        /// </summary>
        public SheetItem(CutResult result, CutPatternTemplateFile template)
        {
            _Result = result ?? throw new ArgumentNullException(StringTable.GetText314());
            _Template = template;
            Count = (int)Math.Min(result.Quantity, (uint)int.MaxValue);
            Length = result.Length;
            Waste = result.Waste;
        }

        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        public int Number
        {
            get => _Number;
            set => _Number = value;
        }

        public int Index
        {
            get => _Index;
            set => _Index = value;
        }

        public IProductItem Parent
        {
            get => _Parent;
            set => _Parent = value;
        }

        public CutResult Result => _Result;

        public Guid Identifier
        {
            get => _Identifier;
            set => _Identifier = value;
        }

        public F.Placement Transform
        {
            get => _Transform;
            set => _Transform = value;
        }

        TFlex.Model.Model3D.MaterialCalculation IProductItem.Transform => Transform;

        public string Label
        {
            get => _Label;
            set => _Label = value;
        }

        public string Title
        {
            get => _Title;
            set => _Title = value;
        }

        public int Count
        {
            get => _Count;
            set => _Count = value;
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the stored list.
        /// </summary>
        public Operation[] Operations => _Operations.ToArray();

        /// <summary>
        /// Each read builds new child rows with fresh identifiers, so two reads do not return equal
        /// rows.
        /// </summary>
        public IProductItem[] Children => CreateChildren().Cast<IProductItem>().ToArray();

        public string Comment => _Comment;

        public string Code
        {
            set => _Comment = value;
        }

        public double Length
        {
            get => _Length;
            set => _Length = value;
        }

        public double Waste
        {
            get => _Waste;
            set => _Waste = value;
        }

        public double Weight
        {
            get => _Weight;
            set => _Weight = value;
        }

        public int Precision
        {
            get => _Precision;
            set => _Precision = value;
        }

        public StructureNode2 Node
        {
            get => _Node;
            set => _Node = value;
        }

        // CutStockOptimizer's short forms of the setters above.
        public void b(string name) => Name = name;

        public void a(int number) => Number = number;

        public void A(double length) => Length = length;

        public void a(double waste) => Waste = waste;

        public void b(int precision) => Precision = precision;

        public void A(IProductItem parent) => Parent = parent;

        public void B(int count) => Count = count;

        public void A(Operation operation) => AddOperation(operation);

        /// <summary>The cutting pattern the sheet shows (PagesFrame draws the bar from it).</summary>
        public CutResult Beam() => Result;

        /// <summary>The drawn width of the bar: the section depth of the pieces laid on it.</summary>
        public double Width => Result.Positions.Count > 0 ? Result.Positions[0].Depth : 0.0;

        /// <summary>
        /// Only the first operation is kept, and later calls do nothing.
        /// </summary>
        public void AddOperation(Operation operation)
        {
            if (_Operations.Count != 0)
            {
                return;
            }

            _Operations.Add(operation);
        }

        /// <summary>
        /// When both titles are non-empty, only the titles are compared. Otherwise labels and
        /// titles must both match, so an empty title and a null title are unequal.
        /// </summary>
        public bool Equals(IProductItem x, IProductItem y)
        {
            if (!string.IsNullOrEmpty(x.Title) && !string.IsNullOrEmpty(y.Title))
            {
                return x.Title == y.Title;
            }

            return x.Label == y.Label && x.Title == y.Title;
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// Both equality paths require equal titles, so hashing the title (null counted as empty)
        /// keeps equal items on equal hashes.
        /// </summary>
        public int GetHashCode(IProductItem item) => (item.Title ?? string.Empty).GetHashCode();

        /// <summary>
        /// Field names are compared ignoring case. Unknown names return one fixed string-table
        /// text.
        /// </summary>
        public string FormatValue(string property)
        {
            if (string.Compare(property, StringTable.GetText298(), true) == 0)
            {
                return Number.ToString();
            }

            if (string.Compare(property, StringTable.GetText315(), true) == 0)
            {
                return Result.Quantity.ToString();
            }

            if (string.Compare(property, StringTable.GetText316(), true) != 0)
            {
                return StringTable.GetText317();
            }

            return Name;
        }

        /// <summary>
        /// Two field names are typed as integers, and every other name as a string.
        /// </summary>
        public BomValueType GetBomValueType(string propertyName)
        {
            if (string.Compare(propertyName, StringTable.GetText298(), true) == 0)
            {
                return BomValueType.Integer;
            }

            if (string.Compare(propertyName, StringTable.GetText318(), true) != 0)
            {
                return BomValueType.String;
            }

            return BomValueType.Integer;
        }

        /// <summary>
        /// Builds three parallel lists of name, kind and length. They hold a start entry, each
        /// piece with a gap entry between neighbours, and an end entry. Two pieces give start,
        /// piece, gap, piece, end. One row is then emitted per cut angle, matched by index, with
        /// fallbacks past the ends of the lists.
        /// </summary>
        private List<OffsetSource> CreateChildren()
        {
            var retval = new List<OffsetSource>();
            if ((object)Result == null)
            {
                return retval;
            }

            var positions = Result.Positions.ToList();
            var angles = Result.Angles.ToList();
            // With no angles, no rows come out even when pieces exist.
            if (angles.Count == 0)
            {
                return retval;
            }

            // This text serves both as the number format and as a marker length for gaps that are
            // dropped below.
            string format = StringTable.GetText319();
            var names = new List<string>();
            var kinds = new List<string>();
            var lengths = new List<string>();
            var rotations = new List<double>();

            names.Add(E.BomFieldNames.StartName());
            kinds.Add(E.BomFieldNames.StartKind());
            // The start entry's length is the position of the first cut.
            lengths.Add(angles[0].Position.ToString(format, CultureInfo.InvariantCulture));
            for (int i = 0; i < positions.Count; i++)
            {
                names.Add(Name);
                // Each piece adds two rotations, its start and end angles in degrees rounded to
                // Precision. An angle of π/4 gives 45.
                rotations.Add(Math.Round(positions[i].StartAngle * 180d / Math.PI, Precision));
                rotations.Add(Math.Round(positions[i].EndAngle * 180d / Math.PI, Precision));
                kinds.Add(positions[i].Kind.ToString());
                lengths.Add(positions[i].Offset.ToString(format, CultureInfo.InvariantCulture));
                if (i + 1 < positions.Count)
                {
                    names.Add(E.BomFieldNames.GapName());
                    kinds.Add(E.BomFieldNames.GapKind());
                    lengths.Add(StringTable.GetText146());
                }
            }

            names.Add(E.BomFieldNames.EndName());
            kinds.Add(E.BomFieldNames.EndKind());
            lengths.Add(StringTable.GetText146());

            // Rows follow the angle list, not the piece list. Names, kinds and lengths past their
            // lists fall back to the sheet name or a fixed text.
            for (int i = 0; i < angles.Count; i++)
            {
                double angle = Math.Round(angles[i].Angle, Precision);
                if (_Template == CutPatternTemplateFile.NinetyDegrees)
                {
                    // The angle is mirrored about ±90 for this template, so 30 becomes 60 and -30
                    // becomes -60.
                    angle = angle < 0d ? -90d - angle : 90d - angle;
                }

                string angleText = angle.ToString(format, CultureInfo.InvariantCulture);
                string positionText = angles[i].Position.ToString(format, CultureInfo.InvariantCulture);
                string name = i < names.Count ? names[i] : Name;
                string kind = i < kinds.Count ? kinds[i] : StringTable.GetText146();
                string length = i < lengths.Count ? lengths[i] : StringTable.GetText146();

                int direction = 0;
                // Direction is 1 when the rotation rises from the previous index, 2 when it falls,
                // and 0 on the first row, on equal values or out of range.
                if (i == 0 || rotations.Count <= 1)
                {
                    direction = 0;
                }
                else if (i - 1 < rotations.Count && i < rotations.Count)
                {
                    if (rotations[i - 1] < rotations[i])
                    {
                        direction = 1;
                    }
                    else if (rotations[i - 1] > rotations[i])
                    {
                        direction = 2;
                    }
                }

                if (kind == E.BomFieldNames.GapKind() && i != 0)
                {
                    // A gap's length is the distance between neighbouring cuts: positions 1200 and
                    // 1205 give 5.
                    length = (angles[i].Position - angles[i - 1].Position).ToString(format, CultureInfo.InvariantCulture);
                    // Equal angles with no rotation change mark the gap with the format text, so
                    // the filter below drops it.
                    if (Math.Abs(angles[i].Angle - angles[i - 1].Angle) < 1e-09 && direction == 0)
                    {
                        length = format;
                    }
                }

                // Rotations are shown relative to the first one. With rotations 10 and 55, row 1
                // gets 45.
                double baseAngle = rotations.Count > 0 ? rotations[0] : 0d;
                double rotation = i < rotations.Count ? rotations[i] : baseAngle;
                var child = new OffsetSource(kind, name, positionText, angleText, length, Parent, rotation - baseAngle, direction, baseAngle);
                // Every row is kept except gap rows carrying the marker length.
                if (!(kind == E.BomFieldNames.GapKind()) || !(length == format))
                {
                    retval.Add(child);
                }
            }

            return retval;
        }
    }
}
