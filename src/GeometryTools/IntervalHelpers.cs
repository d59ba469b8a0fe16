/*
 * Extension helpers. Union merges two rectangles by taking the outer value on each side, with ties
 * or NaN comparisons going to the second rectangle. Contains tests a parameter against an
 * interval.
 */
using TFlex.Model.Model3D.Geometry;
using Core;

namespace GeometryTools {
	public static class IntervalHelpers {
		public static TFlex.Drawing.Rectangle Union(this TFlex.Drawing.Rectangle first, TFlex.Drawing.Rectangle second) {
			double left;
			double right;
			double bottom;
			double top;

			if (!(first.Left < second.Left)) {
				left = second.Left;
			} else {
				left = first.Left;
			}

			if (!(first.Right > second.Right)) {
				right = second.Right;
			} else {
				right = first.Right;
			}

			if (!(first.Bottom < second.Bottom)) {
				bottom = second.Bottom;
			} else {
				bottom = first.Bottom;
			}

			if (!(first.Top > second.Top)) {
				top = second.Top;
			} else {
				top = first.Top;
			}

			return new TFlex.Drawing.Rectangle(left, bottom, right, top);
		}

		public static bool Contains(this TFlex.Model.Model3D.Geometry.BaseInterval interval, double value) {
			if (interval is ParameterRange) {
				BaseInterval range = ParameterRange.Normalisieren(interval);
				// A normalised range crossing 2π is split in two. With Start 5.5 and End 7.0, it
				// accepts 6.0, and 0.3 because 0.3 ≤ 7.0 − 2π ≈ 0.717. It rejects 6.5, since
				// values above 2π fail in this branch.
				if (range.Start < 2 * System.Math.PI && range.End > 2 * System.Math.PI) {
					return range.Start <= value && value <= 2 * System.Math.PI || 0 <= value && range.End - 2 * System.Math.PI >= value;
				}
				interval = range;
			}

			// Endpoints may come in either order, and both are inclusive.
			if (interval.Start <= interval.End) {
				return value >= interval.Start && value <= interval.End;
			} else {
				return value >= interval.End && value <= interval.Start;
			}
		}
	}
}
