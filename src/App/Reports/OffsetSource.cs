/*
 * Represents one text row of a cutting layout: a start, piece, gap or end entry built by
 * SheetItem's children list. It has no operations, no children, a fixed count of 1 and zero
 * weight. Report fields are read through FormatValue. Equality and hashing compare only the
 * Identifier, which each instance gets once at construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using App.ReportEngine;
using App.Reports.Strings;
using TFlex.Model.Data.ProductStructure;
using TFlex.Model.Model3D;

namespace App.Reports {
    public class OffsetSource : IProductItem, IEqualityComparer<IProductItem>
    {
        public const string PositionKey = "position";
        public const string NameKey = "name";
        public const string CutAngleKey = "cutangle";
        public const string CutPositionKey = "cutpos";
        public const string LengthKey = "length";
        public const string RotationDirectionKey = "rotdir";
        public const string RotationAngleKey = "rotangle";

        private string _Label;
        private string _Position;
        private string _CutAngle;
        private string _Length;
        private IProductItem _Parent;
        private double _RotationAngle;
        private double _BaseAngle;
        private int _RotationDirection;
        private int _Index;
        private Guid _Identifier;
        private string _Title;
        private string _Comment;

        public string Label
        {
            get => _Label;
            set => _Label = value;
        }

        public string Position
        {
            get => _Position;
            set => _Position = value;
        }

        public string CutAngle
        {
            get => _CutAngle;
            set => _CutAngle = value;
        }

        public string Length
        {
            get => _Length;
            set => _Length = value;
        }

        public IProductItem Parent
        {
            get => _Parent;
            set => _Parent = value;
        }

        public double RotationAngle
        {
            get => _RotationAngle;
            set => _RotationAngle = value;
        }

        public double BaseAngle
        {
            get => _BaseAngle;
            set => _BaseAngle = value;
        }

        public int RotationDirection
        {
            get => _RotationDirection;
            set => _RotationDirection = value;
        }

        public int Index
        {
            get => _Index;
            set => _Index = value;
        }

        /// <summary>
        /// Set only by the parameterless constructor, so two rows with equal fields still differ in
        /// identity.
        /// </summary>
        public Guid Identifier
        {
            get => _Identifier;
            private set => _Identifier = value;
        }

        /// <summary>
        /// This row has no placement, so Transform is always null.
        /// </summary>
        public F.Placement Transform => null;

        TFlex.Model.Model3D.MaterialCalculation IProductItem.Transform => Transform;

        public string Title
        {
            get => _Title;
            set => _Title = value;
        }

        /// <summary>
        /// Each layout row counts as a single item.
        /// </summary>
        public int Count => 1;

        /// <summary>
        /// Each access returns a new empty array.
        /// </summary>
        public Operation[] Operations => new Operation[0];

        public IProductItem[] Children => new IProductItem[0];

        public string Comment => _Comment;

        /// <summary>
        /// Write-only: the value is exposed through Comment.
        /// </summary>
        public string Code
        {
            set => _Comment = value;
        }

        public double Weight => 0d;

        public OffsetSource()
        {
            Identifier = Guid.NewGuid();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the row still receives its own identifier.
        /// </summary>
        public OffsetSource(string title, string label, string position, string cutAngle, string length, IProductItem parent, double rotationAngle, int rotationDirection, double baseAngle)
            : this()
        {
            Title = title;
            Label = label;
            Position = position;
            CutAngle = cutAngle;
            Length = length;
            Parent = parent;
            RotationAngle = rotationAngle;
            RotationDirection = rotationDirection;
            BaseAngle = baseAngle;
        }

        /// <inheritdoc />
        public bool Equals(IProductItem x, IProductItem y) => x.Identifier == y.Identifier;

        public void Refresh()
        {
        }

        /// <summary>
        /// Hashes the same Identifier that Equals compares, so the two agree.
        /// </summary>
        public int GetHashCode(IProductItem item) => item.Identifier.GetHashCode();

        /// <summary>
        /// Field names are compared to string-table texts ignoring case. Each field returns the
        /// matching property, and unmatched names fall through to the rotation-direction branch at
        /// the end.
        /// </summary>
        public string FormatValue(string property)
        {
            if (string.Compare(property, StringTable.GetText306(), true) == 0)
            {
                return Title;
            }

            if (string.Compare(property, StringTable.GetText243(), true) == 0)
            {
                return Label;
            }

            if (string.Compare(property, StringTable.GetText307(), true) == 0)
            {
                return Position;
            }

            if (string.Compare(property, StringTable.GetText308(), true) == 0)
            {
                double angle = 0d;
                // Parsing uses the invariant culture. A missing or unreadable angle leaves 0, so
                // the field shows 0 with the unit suffix.
                double.TryParse(CutAngle, NumberStyles.Any, CultureInfo.InvariantCulture, out angle);
                // The angle is rounded to two places, so "44.987" is shown as 44.99 followed by
                // the suffix.
                return Math.Round(angle, 2).ToString() + StringTable.GetText309();
            }

            if (string.Compare(property, StringTable.GetText302(), true) == 0)
            {
                return Length;
            }

            if (string.Compare(property, StringTable.GetText310(), true) == 0)
            {
                return RotationAngle.ToString() + StringTable.GetText309();
            }

            // This catches both unknown field names and a rotation direction of 0, and returns one
            // fixed text for either.
            if (string.Compare(property, StringTable.GetText311(), true) != 0 || RotationDirection == 0)
            {
                return StringTable.GetText30();
            }

            // Direction 1 gets one text. Any other non-zero value, such as 2, gets the other.
            if (RotationDirection != 1)
            {
                return StringTable.GetText312();
            }

            return StringTable.GetText313();
        }

        /// <summary>
        /// Every field is reported as a string, whatever its name.
        /// </summary>
        public BomValueType GetBomValueType(string propertyName)
        {
            return BomValueType.String;
        }
    }
}
