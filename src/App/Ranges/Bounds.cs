/*
 * Describes an axis-aligned rectangle by its X and Y limits. It is built from a size, from two
 * corners, or from pattern or layout settings, where each settings-based constructor chooses a box
 * shape by mode and pads the pattern extent by 80 units on each side. Two boxes compare equal when
 * every limit differs by no more than 1E-05, and Equals and IsEqualTo both go through that
 * operator.
 */
namespace App.Ranges
{
    using System;
    using Dialogs;
    using Dimensioning;

    public class Bounds
    {
        private const double MarginX = 80.0;

        private const double MarginY = 80.0;

        public double MinX { get; }

        public double MaxX { get; }

        public double MinY { get; }

        public double MaxY { get; }

        /// <summary>
        /// Places the box at the origin: X spans 0 to width and Y spans 0 to height, with no check
        /// for negative sizes.
        /// </summary>
        public Bounds(double width, double height)
        {
            MinX = 0.0;
            MaxX = width;
            MinY = 0.0;
            MaxY = height;
        }

        /// <summary>
        /// Takes the corners as given without reordering, so callers must pass x1 &lt;= x2 and y1
        /// &lt;= y2 for MinX and MinY to hold the smaller limits.
        /// </summary>
        public Bounds(double x1, double y1, double x2, double y2)
        {
            MinX = x1;
            MaxX = x2;
            MinY = y1;
            MaxY = y2;
        }

        /// <summary>
        /// Two nulls are equal and one null against a box is not; otherwise each of the four limits
        /// must lie within 1E-05 of its partner, so MinX 1.000004 and 1.0 still match while 1.00002
        /// and 1.0 do not.
        /// </summary>
        public static bool operator ==(Bounds r1, Bounds r2)
        {
            bool num = (object)r1 == null;
            bool flag = (object)r2 == null;
            if (num != flag)
            {
                return false;
            }

            if (num && flag)
            {
                return true;
            }

            bool result = true;
            if (r1 != null && r2 != null)
            {
                if (Math.Abs(r1.MinX - r2.MinX) > 1E-05)
                {
                    result = false;
                }

                if (Math.Abs(r1.MaxX - r2.MaxX) > 1E-05)
                {
                    result = false;
                }

                if (Math.Abs(r1.MinY - r2.MinY) > 1E-05)
                {
                    result = false;
                }

                if (Math.Abs(r1.MaxY - r2.MaxY) > 1E-05)
                {
                    result = false;
                }
            }

            return result;
        }

        public static bool operator !=(Bounds r1, Bounds r2)
        {
            return !(r1 == r2);
        }

        public bool IsEqualTo(Bounds other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Bounds && this == (Bounds)obj;
        }

        /// <summary>
        /// The summing branches add all but the last row and column value, since the loops stop at
        /// count minus one; rows 10, 20, 30 give an X extent of 30, and a count of one or zero
        /// gives 0.
        /// </summary>
        public Bounds(PatternSettings p, double allowanceX, double allowanceY)
        {
            if (p == null)
            {
                // Without settings, a fixed box from -80 to 130 in X and -130 to 80 in Y is used.
                MinX = -80.0;
                MaxX = 130.0;
                MinY = -130.0;
                MaxY = 80.0;
            }
            else if (p.Layout().GetMode() == ModeOption.ModeKind.ExtendedAlt)
            {
                // In the ExtendedAlt mode the box is a square centred on the origin, with half of
                // Scale plus 80 to each side; Scale 100 gives -130 to 130 on both axes.
                MinX = (0.0 - p.Scale().Value) * 0.5 - 80.0;
                MaxX = p.Scale().Value * 0.5 + 80.0;
                MinY = (0.0 - p.Scale().Value) * 0.5 - 80.0;
                MaxY = p.Scale().Value * 0.5 + 80.0;
            }
            else if (p.Geometry().State == DisplayState.Corner)
            {
                double num = 0.0;
                for (int i = 0; i < p.RowCount() - 1; i++)
                {
                    num += p.RowValues()[i].Value;
                }

                double num2 = 0.0;
                for (int j = 0; j < p.ColumnCount() - 1; j++)
                {
                    num2 += p.ColumnValues()[j].Value;
                }

                // Corner layouts are anchored at the origin and grow right and down: X runs from
                // -80 to the row total plus 80, and Y from minus the column total minus 80 up to
                // 80.
                MinX = -80.0;
                MaxX = num + 80.0;
                MinY = 0.0 - num2 - 80.0;
                MaxY = 80.0;
            }
            else
            {
                double num3 = 0.0;
                for (int k = 0; k < p.RowCount() - 1; k++)
                {
                    num3 += p.RowValues()[k].Value;
                }

                double num4 = 0.0;
                for (int l = 0; l < p.ColumnCount() - 1; l++)
                {
                    num4 += p.ColumnValues()[l].Value;
                }

                // Other layouts are centred on the origin, so a row total of 40 gives X from -100
                // to 100.
                MinX = (0.0 - num3) * 0.5 - 80.0;
                MaxX = num3 * 0.5 + 80.0;
                MinY = (0.0 - num4) * 0.5 - 80.0;
                MaxY = num4 * 0.5 + 80.0;
            }
        }

        /// <summary>
        /// Matches the pattern constructor for layout settings: columns with the primary values
        /// give the X extent and rows with the secondary values give the Y extent, each summing all
        /// but its last value.
        /// </summary>
        public Bounds(LayoutSettings p, double allowanceX, double allowanceY)
        {
            if (p == null)
            {
                MinX = -80.0;
                MaxX = 130.0;
                MinY = -130.0;
                MaxY = 80.0;
            }
            else if (p.GetKind() == global::Dialogs.PatternKind.Circular)
            {
                // Circular layouts use a square centred on the origin, sized from GetOffsetY as
                // half its value plus 80 on each side.
                MinX = (0.0 - p.GetOffsetY().Value) * 0.5 - 80.0;
                MaxX = p.GetOffsetY().Value * 0.5 + 80.0;
                MinY = (0.0 - p.GetOffsetY().Value) * 0.5 - 80.0;
                MaxY = p.GetOffsetY().Value * 0.5 + 80.0;
            }
            else if ((DisplayState)p.GetMode() == DisplayState.Corner || (DisplayState)p.GetMode() == DisplayState.CornerMirrored)
            {
                // CornerMirrored shares the corner box with Corner, anchored at the origin and
                // extending right and downward.
                double num = 0.0;
                for (int i = 0; i < p.GetColumns().IntValue - 1; i++)
                {
                    num += p.GetPrimaryValues()[i].Value;
                }

                double num2 = 0.0;
                for (int j = 0; j < p.GetRows().IntValue - 1; j++)
                {
                    num2 += p.GetSecondaryValues()[j].Value;
                }

                MinX = -80.0;
                MaxX = num + 80.0;
                MinY = 0.0 - num2 - 80.0;
                MaxY = 80.0;
            }
            else
            {
                double num3 = 0.0;
                for (int k = 0; k < p.GetColumns().IntValue - 1; k++)
                {
                    num3 += p.GetPrimaryValues()[k].Value;
                }

                double num4 = 0.0;
                for (int l = 0; l < p.GetRows().IntValue - 1; l++)
                {
                    num4 += p.GetSecondaryValues()[l].Value;
                }

                MinX = (0.0 - num3) * 0.5 - 80.0;
                MaxX = num3 * 0.5 + 80.0;
                MinY = (0.0 - num4) * 0.5 - 80.0;
                MaxY = num4 * 0.5 + 80.0;
            }
        }
    }
}
