/*
 * Wraps a 3D fragment that passes a sheet test (a name pattern plus five required variables)
 * together with a ProfileFrame anchor and an optional base point, and turns geometric fits into
 * writes on the fragment's variables. The static factories run IsSheetFragment, build
 * FragmentReferences and call the protected constructor. That constructor projects any given point
 * onto the main LCS X axis to fix the base point. ProjectOntoPlane fits the anchor to a plane and
 * then writes the offset, sizes, mode and alignment variables. ProjectFace and ProjectOperation
 * derive that plane from a face or a solid, and AlignPair picks planes from a SketchFace for two
 * bindings, optionally inside one document change block. The stored base point is shared state:
 * once set, it steers every later offset calculation.
 */
using a;
using App.Config;
using App.Dialogs;
using Dimensioning;
using Localization2;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Config
{
	/// <summary>
	///  Базовый элемент.
	/// </summary>
	public class FragmentBinding
	{
		/// <summary>
		/// Assigned only by CreateNamed, so bindings made through the other factories report a null
		/// label.
		/// </summary>
		private string label = null;
		public string GetLabel() { return label; }

		/// <summary>
		/// Built by the public-facing constructor and dereferenced by Draw, the offset methods and
		/// every projection method. The parameterless constructor leaves it null.
		/// </summary>
		protected ProfileFrame anchor = null;
		public ProfileFrame GetAnchor() { return anchor; }

		protected double length = 0;
		public double GetLength() { return length; }

		protected double depth = 0;
		public double GetOffsetLength() { return depth; }

		/// <summary>
		/// Every variable read and write in this class goes through this fragment, and
		/// SelectFragments takes its document from here.
		/// </summary>
		protected Fragment3D fragment = null;

		/// <summary>
		/// Set either by the constructor when a point is passed, or by the first successful
		/// ProjectOntoPlane. While it is non-null, ComputeOffsets and ApplyOffset measure from it
		/// and ignore their point argument.
		/// </summary>
		protected BasePoint3D basePoint = null;
		public BasePoint3D GetBasePoint() { return basePoint; }

		/// <summary>
		/// When true, ProjectOntoPlane skips ApplyOffset but still rewrites the size and mode
		/// variables.
		/// </summary>
		private bool flipped = false;
		public bool IsFlipped() { return flipped; }
		public void SetFlipped(bool isFlipped) { flipped = isFlipped; }

		/// <summary>
		/// Replaces the current selection with the bindings' fragments. The document is taken from
		/// the first binding, so all fragments are expected to live in that document. A null or
		/// empty array leaves the selection untouched.
		/// </summary>
		public static void SelectFragments(FragmentBinding[] bindings)
		{
			if (bindings == null || bindings.Length == 0)
			{
				return;
			}

			Document l = bindings[0].fragment.Document;
			l.Selection.DeselectAll();
			for (int m = 0; m < bindings.Length; m++)
			{
				l.Selection.Select(bindings[m].fragment);
			}
		}

		/// <summary>
		/// When a point is given, its signed projection onto the main LCS X axis becomes the base
		/// point. For example, with the origin at (0,0,0), X = (1,0,0) and l = (3,4,0): the
		/// distance is 5, the angle is about 53.13° and its cosine is 0.6. That gives p = 3 and q =
		/// 0.6, so basePoint = (3,0,0) if the tolerance is below 0.6. Without a point, the anchor
		/// is built from the references alone.
		/// </summary>
		protected FragmentBinding(Fragment3D k, BasePoint3D l = null, FragmentReferences m = null)
		{
			this.SetFlipped(false);
			this.fragment = k;
			if (l != null)
			{
				// Builds references from the fragment only when the caller supplied none;
				// CreateNamed relies on this.
				if (m == null)
				{
					m = new FragmentReferences(k);
				}
				// The main LCS falls back to the fragment's target LCS. With neither present there
				// is no axis to project onto, so construction fails with the localized message.
				LCS n = m.MainLcs;
				if (n == null)
				{
					n = k.TargetLCS;
				}
				if (n == null)
				{
					throw new Exception(ResourceStrings.LcsNotFoundText);
				}

				Direction t = (Direction)SurfaceHelpers.DirectionBetweenPoints(new Point3D(n.Geometry.Origin), l);
				double o = VectorMath.AngleBetween(t, new Direction(n.Geometry.DirectionX));
				// Distance times the cosine of the angle between the direction to the point and X
				// gives the signed length of the point's projection on the X axis.
				double p = VectorMath.Distance(l, new Point3D(n.Geometry.Origin)) * Math.Cos(o * Math.PI / 180);
				// Dot product of the unit direction to the point with the LCS X direction. It
				// decides below which side of the origin the base point is placed.
				double q = (BaseDirection)t.NormalizedVector() * (BaseDirection)n.Geometry.DirectionX;
				if (p != 0)
				{
					if (p > 0 || p < 0)
					{
						// When q reaches the tolerance the point is moved p along X. Otherwise it
						// is forced to the negative side by |p|, so a point behind the origin or
						// nearly perpendicular to X always lands at or behind the origin.
						if (q >= FragmentHelper.Tolerance)
						{
							Direction r = VectorMath.Scale(new Direction(n.Geometry.DirectionX.NormalizedVector()), p);
							basePoint = new Point3D(n.Geometry.Origin.X + r.X, n.Geometry.Origin.Y + r.Y, n.Geometry.Origin.Z + r.Z);
						}
						else
						{
							Direction s = VectorMath.Scale(new Direction(n.Geometry.DirectionX.NormalizedVector()), -Math.Abs(p));
							basePoint = new Point3D(n.Geometry.Origin.X + s.X, n.Geometry.Origin.Y + s.Y, n.Geometry.Origin.Z + s.Z);
						}
					}
					else
					{
						basePoint = new Point3D(n.Geometry.Origin);
					}
				}
				else
				{
					// A zero projection length puts the base point exactly on the LCS origin.
					basePoint = new Point3D(n.Geometry.Origin);
				}
				// The anchor is built from the computed base point, not from the references.
				anchor = new ProfileFrame(k, basePoint);
			}
			else
			{
				anchor = new ProfileFrame(k, m);
			}
		}

		/// <summary>
		/// Leaves fragment, anchor and base point null; only derived classes can call it.
		/// </summary>
		protected FragmentBinding() { this.SetFlipped(false); }

		/// <summary>
		/// Returns true only when a sheet fragment is found; l receives that fragment and m a reset
		/// OperationCollector. For any object that is neither a fragment, an operation nor an LCS
		/// variation group, it returns false with both outputs null.
		/// </summary>
		public static bool TryGetFragment(ModelObject k, out Fragment3D l, out IModelBuilder m, ObjectType n = ObjectType.None)
		{
			m = null;
			bool o = false;
			l = null;
			// For an LCS variation group the object is treated as a fragment even if the cast
			// yields null; a null fragment is not a sheet.
			if (n == ObjectType.LcsVariationGroup || k is Fragment3D)
			{
				bool x = k is Fragment3D && IsSheetFragment((Fragment3D)(k is Fragment3D ? k : null));
				l = (Fragment3D)(k is Fragment3D ? k : null);
				o = x;

				// The collector wraps k only when k is also an Operation; otherwise it is
				// constructed with null.
				IModelBuilder p = new OperationCollector((Operation)(k is Operation ? k : null));
				p.Reset();
				m = p;
			}
			else if (k != null && k is Operation)
			{
				Operation q = (Operation)(k is Operation ? k : null);
				// Substitutes the top operation when there is one, so fragments are gathered from
				// the whole top-level operation rather than from a nested step.
				if (q.TopOperation != null)
				{
					q = q.TopOperation;
				}
				IModelBuilder r = new OperationCollector(q);
				r.Reset();
				m = r;

				List<Fragment3D> s = new List<Fragment3D>();
				// Apply fills the list with the fragments the collector found.
				r.Apply(s);
				if (s.Count > 0)
				{
					// The first sheet fragment in collection order wins. If none qualifies, l
					// stays null and the result stays false even though m is set.
					foreach (Fragment3D u in s)
					{
						bool v = IsSheetFragment(u);
						if (v)
						{
							o = v;
							l = u;
							break;
						}
					}
				}
				else
				{
					o = false;
				}
			}
			else
			{
				o = false;
			}
			return o;
		}

		/// <summary>
		/// Performs the same sheet test as TryGetFragment but returns only the flag. It collects
		/// from the given operation itself, without moving to its top operation, and a plain
		/// fragment is tested only when l is LcsVariationGroup.
		/// </summary>
		public static bool ContainsFragment(ModelObject k, ObjectType l = ObjectType.None)
		{
			bool m = false;
			if (l == ObjectType.LcsVariationGroup)
			{
				m = k is Fragment3D && IsSheetFragment((Fragment3D)(k is Fragment3D ? k : null));
			}
			else if (k != null && k is Operation)
			{
				OperationCollector s = new OperationCollector((Operation)(k is Operation ? k : null));
				((IModelBuilder)s).Reset();
				List<Fragment3D> n = new List<Fragment3D>();
				((IModelBuilder)s).Apply(n);
				if (n.Count > 0)
				{
					foreach (Fragment3D t in n)
					{
						bool p = IsSheetFragment(t);
						if (p)
						{
							m = p;
							break;
						}
					}
				}
				else
				{
					m = false;
				}
			}
			else
			{
				m = false;
			}

			return m;
		}

		/// <summary>
		/// Lowercases only the searched text, not the patterns, so a pattern containing uppercase
		/// letters never matches. An empty pattern array yields false.
		/// </summary>
		private static bool ContainsAny(string k, string[] l)
		{
			bool m = false;

			foreach (string p in l)
			{
				m = k.ToLower().Contains(p);
				if (m)
				{
					break;
				}
			}

			return m;
		}

		/// <summary>
		/// Works in two stages: the file path, display name or name must contain one of three
		/// localized patterns. Then the positive variable and the four variables read by GetWidth,
		/// GetHeight, GetThickness and GetRadius must all exist.
		/// </summary>
		public static bool IsSheetFragment(Fragment3D k)
		{
			bool l = false;

			string[] m = { ResourceStrings.SheetPatternText1, ResourceStrings.SheetPatternText2, ResourceStrings.SheetPatternText3 };
			if (ContainsAny(k.FilePath, m) || ContainsAny(k.DisplayName, m) || ContainsAny(k.Name, m))
			{
				FragmentVariableValue r = k.GetVariableValue(FragmentHelper.PositiveVariableName, false);
				FragmentVariableValue n = k.GetVariableValue(FragmentHelper.LookupKey001, false);
				FragmentVariableValue o = k.GetVariableValue(FragmentHelper.LookupKey002, false);
				FragmentVariableValue p = k.GetVariableValue(FragmentHelper.LookupKey003, false);
				FragmentVariableValue q = k.GetVariableValue(FragmentHelper.LookupKey004, false);

				if (r != null && n != null && o != null && p != null && q != null)
				{
					l = true;
				}
			}

			return l;
		}

		/// <summary>
		/// Returns null unless the fragment is a sheet and its references contain at least one
		/// profile. References are not passed on, so the constructor builds its own when a point is
		/// given.
		/// </summary>
		public static FragmentBinding CreateNamed(Fragment3D k, string l, BasePoint3D m = null)
		{
			FragmentBinding n = null;
			bool o = IsSheetFragment(k);
			if (o)
			{
				FragmentReferences p = new FragmentReferences(k);
				o = p.Profiles.Count > 0;
			}

			if (o)
			{
				n = new FragmentBinding(k, m);
				if (n != null)
				{
					n.label = l;
				}
			}

			return n;
		}

		/// <summary>
		/// Unlike CreateNamed, this does not require any profiles. It hands the references it built
		/// to the constructor.
		/// </summary>
		public static FragmentBinding Create(Fragment3D k, BasePoint3D l = null)
		{
			FragmentBinding m = null;
			if (IsSheetFragment(k))
			{
				FragmentReferences n = new FragmentReferences(k);
				_ = n.Profiles.Count;
				m = new FragmentBinding(k, l, n);
			}

			return m;
		}

		/// <summary>
		/// Builds a point from one of the reference LCS origins and lets the constructor project it
		/// onto the main X axis. For example, with the second origin at (10,0,0), the third at
		/// (0,0,0) and m = 2, q is (10,0,0). Start then gives (12,0,0), End gives (-2,0,0) and
		/// Middle gives the main origin plus (2,0,0).
		/// </summary>
		public static FragmentBinding CreateAtOffset(Fragment3D k, OffsetSide l, double m = 0)
		{
			FragmentBinding n = null;
			if (IsSheetFragment(k))
			{
				FragmentReferences o = new FragmentReferences(k);
				Point3D p = null;
				// Points from the third LCS origin toward the second, so a positive m pushes Start
				// outward past the second origin and End outward past the third.
				Direction q = o.SecondLcs.Geometry.Origin - o.ThirdLcs.Geometry.Origin;
				switch (l)
				{
					case OffsetSide.Start:
						p = new Point3D(o.SecondLcs.Geometry.Origin) + ((Direction)q).NormalizedVector() * m;
						break;
					case OffsetSide.End:
						p = new Point3D(o.ThirdLcs.Geometry.Origin) - ((Direction)q).NormalizedVector() * m;
						break;
					case OffsetSide.Middle:
						p = new Point3D(o.MainLcs.Geometry.Origin) + ((Direction)q).NormalizedVector() * m;
						break;
				}

				_ = o.Profiles.Count;
				n = new FragmentBinding(k, p, o);
			}

			return n;
		}

		/// <summary>
		/// Adds delta to the current value of the positive variable; nothing happens if that variable
		/// is missing.
		/// </summary>
		public void AdjustValue(double delta)
		{
			// Unlike the setters below, this keeps any attached variable.
			FragmentVariableValue l = null;

			l = fragment.GetVariableValue(FragmentHelper.PositiveVariableName, true);

			if (l != null)
			{
				l.RealValue = new Parameter(l.RealValue.Value + delta);
			}
		}

		/// <summary>
		/// A missing property reads as 0, so an absent value cannot be told apart from zero.
		/// </summary>
		private double ReadRealProperty(string k)
		{
			double l = 0;
			double? m = fragment.GetRealProperty(k);
			if (m.HasValue)
			{
				l = m.Value;
			}

			return l;
		}

		/// <summary>
		/// Computes offsets without writing them. A negative or zero k fills l, a positive k fills
		/// m, and the other output stays NaN. Without a base point or n: k = -10 and a positive
		/// value of 4 give l = 10 - 2 = 8.
		/// </summary>
		public void ComputeOffsets(double k, out double l, out double m, Point3D n = null)
		{
			l = double.NaN;
			m = double.NaN;
			double o = this.ReadRealProperty(FragmentHelper.PositiveVariableName);
			bool p = true;
			if (k < 0)
			{
				this.ReadRealProperty(FragmentHelper.LookupKey008);
			}
			else if (k > 0)
			{
				this.ReadRealProperty(FragmentHelper.LookupKey007);
				p = false;
			}

			UnitConverter q = new UnitConverter(fragment.Document);
			// Distances taken from the model are divided by the converter's Scale before being
			// combined with k.
			double r = 1.0 / q.Scale;
			if (basePoint != null)
			{
				Direction s = SurfaceHelpers.DirectionBetweenPoints(new Point3D(anchor.Context.MainLcs.Geometry.Origin), basePoint);
				double t = VectorMath.Distance(new Point3D(basePoint), new Point3D(anchor.Context.MainLcs.Geometry.Origin)) * r;
				double u = VectorMath.Dot(new Direction(anchor.OriginAxis.Direction), s);
				double v = o / 2;
				// When k's sign matches the side of the anchor axis the point lies on, the offset
				// is the distance minus half the positive value; otherwise it is minus the sum.
				// For example, with t = 5 and o = 4: a matching sign gives w = 3, so k = 10 yields
				// m = 13; a mismatch gives w = -7, so m = 3.
				double w = k < 0 && u < 0 || k > 0 && u > 0 ? t - v : 0 - (v + t);
				if (k < 0)
				{
					k *= -1;
				}

				if (p)
				{
					l = k + w;
				}
				else
				{
					m = k + w;
				}

				return;
			}

			if (n != null)
			{
				Direction x = SurfaceHelpers.DirectionBetweenPoints(new Point3D(anchor.Context.MainLcs.Geometry.Origin), n);
				double y = VectorMath.AngleBetween(new Direction(anchor.OriginAxis.Direction), x);
				double z = VectorMath.Distance(new Point3D(n), new Point3D(anchor.Context.MainLcs.Geometry.Origin)) * Math.Cos(y * Math.PI / 180);
				double aa = VectorMath.Dot(new Direction(anchor.OriginAxis.Direction), x);
				double ab = o / 2;
				double ac = k < 0 && aa < 0 || k > 0 && aa > 0 ? z - ab : 0 - (ab + z);
				if (k < 0)
				{
					k *= -1;
				}

				if (p)
				{
					l = k + ac;
				}
				else
				{
					m = k + ac;
				}

				return;
			}

			if (k < 0)
			{
				k *= -1;
			}

			if (p)
			{
				l = k - (o / 2);
			}
			else
			{
				m = k - (o / 2);
			}
		}

		/// <summary>
		/// Writes the same offset that ComputeOffsets reports into the variable selected by k's
		/// sign. Here the half width comes from the positive variable's current value, not from the
		/// property. A k of zero selects no variable and returns without any change.
		/// </summary>
		public void ApplyOffset(double k, Point3D l = null)
		{
			FragmentVariableValue m = null;
			FragmentVariableValue n = null;
			ConnectorParameters o = null;
			string p = null;

			m = fragment.GetVariableValue(FragmentHelper.PositiveVariableName, false);
			if (k < 0)
			{
				n = fragment.GetVariableValue(FragmentHelper.LookupKey008, true);
			}
			else if (k > 0)
			{
				n = fragment.GetVariableValue(FragmentHelper.LookupKey007, true);
			}

			if (m == null || n == null)
			{
				return;
			}

			// Clears the link to an attached variable before writing, the same order every setter
			// in this class uses.
			n.AttachedVariable = null;

			if (basePoint != null)
			{
				UnitConverter q = new UnitConverter(anchor.Context.MainLcs.Document);
				double r = 1.0 / q.Scale;
				Direction s = SurfaceHelpers.DirectionBetweenPoints(new Point3D(anchor.Context.MainLcs.Geometry.Origin), basePoint);
				double t = VectorMath.Distance(new Point3D(basePoint), new Point3D(anchor.Context.MainLcs.Geometry.Origin)) * r;
				double u = VectorMath.Dot(new Direction(anchor.OriginAxis.Direction), s);
				double v = m.RealValue.Value / 2;
				double w = k < 0 && u < 0 || k > 0 && u > 0 ? t - v : 0 - (v + t);
				if (k < 0)
				{
					k *= -1;
				}

				n.RealValue = new Parameter(k + w);
			}
			else if (l != null)
			{
				Direction x = SurfaceHelpers.DirectionBetweenPoints(new Point3D(anchor.Context.MainLcs.Geometry.Origin), l);
				double y = VectorMath.AngleBetween(new Direction(anchor.OriginAxis.Direction), x);
				double z = VectorMath.Distance(new Point3D(l), new Point3D(anchor.Context.MainLcs.Geometry.Origin)) * Math.Cos(y * Math.PI / 180);
				double aa = VectorMath.Dot(new Direction(anchor.OriginAxis.Direction), x);
				double ab = m.RealValue.Value / 2;
				double ac = k < 0 && aa < 0 || k > 0 && aa > 0 ? z - ab : 0 - (ab + z);
				if (k < 0)
				{
					k *= -1;
				}

				n.RealValue = new Parameter(k + ac);
			}
			else
			{
				if (k < 0)
				{
					k *= -1;
				}

				if (m != null && n != null)
				{
					// Without a base point or l, for example k = 12 and a positive value of 6
					// write 12 - 3 = 9.
					n.RealValue = new Parameter(k - (m.RealValue.Value / 2));
					if (o != null && !string.IsNullOrEmpty(p))
					{
						o.SetRealValue(p, k - (m.RealValue.Value / 2));
					}
				}
			}
		}

		/// <summary>
		/// These getters do not check for null. Any binding made by the factories has passed
		/// IsSheetFragment, which already required these four variables.
		/// </summary>
		public double GetWidth() { return ParameterUtil.ToDouble(fragment.GetVariableValue(FragmentHelper.LookupKey001, false).RealValue); }

		public double GetHeight() { return ParameterUtil.ToDouble(fragment.GetVariableValue(FragmentHelper.LookupKey002, false).RealValue); }

		public double GetThickness() { return ParameterUtil.ToDouble(fragment.GetVariableValue(FragmentHelper.LookupKey003, false).RealValue); }

		public double GetRadius() { return ParameterUtil.ToDouble(fragment.GetVariableValue(FragmentHelper.LookupKey004, false).RealValue); }

		/// <summary>
		/// Each setter does nothing when its variable is missing; otherwise it detaches and
		/// overwrites the value.
		/// </summary>
		public void SetWidth(double width)
		{
			FragmentVariableValue l = fragment.GetVariableValue(FragmentHelper.LookupKey001, true);
			if (l != null) { l.AttachedVariable = null; l.RealValue = new Parameter(width); }
		}

		public void SetHeight(double height)
		{
			FragmentVariableValue l = fragment.GetVariableValue(FragmentHelper.LookupKey002, true);
			if (l != null) { l.AttachedVariable = null; l.RealValue = new Parameter(height); }
		}

		public void SetThickness(double thickness)
		{
			FragmentVariableValue l = fragment.GetVariableValue(FragmentHelper.LookupKey003, true);
			if (l != null) { l.AttachedVariable = null; l.RealValue = new Parameter(thickness); }
		}

		public void SetRadius(double radius)
		{
			FragmentVariableValue l = fragment.GetVariableValue(FragmentHelper.LookupKey004, true);
			if (l != null) { l.AttachedVariable = null; l.RealValue = new Parameter(radius); }
		}

		/// <summary>
		/// Leaves the mode at 2 if it is already 2, changes 1 to 2, and resets any other value to
		/// 0. It then zeroes two further variables in every case.
		/// </summary>
		public void SetModeTwo()
		{
			FragmentVariableValue k = fragment.GetVariableValue(FragmentHelper.LookupKey012, true);
			if (k != null && k.RealValue.IntValue != 2)
			{
				int l = 0;
				if (k.RealValue.IntValue == 1)
				{
					l = 2;
				}

				k.AttachedVariable = null;
				k.RealValue = new Parameter(l);
			}

			FragmentVariableValue m = fragment.GetVariableValue(FragmentHelper.LookupKey048, true);
			if (m != null) { m.AttachedVariable = null; m.RealValue = new Parameter(0); }

			FragmentVariableValue n = fragment.GetVariableValue(FragmentHelper.LookupKey047, true);
			if (n != null) { n.AttachedVariable = null; n.RealValue = new Parameter(0); }
		}

		/// <summary>
		/// Mirrors SetModeTwo for mode 3: 1 becomes 3, 3 stays, and any other value such as 2
		/// becomes 0.
		/// </summary>
		public void SetModeThree()
		{
			FragmentVariableValue k = fragment.GetVariableValue(FragmentHelper.LookupKey012, true);
			if (k != null && k.RealValue.IntValue != 3)
			{
				int l = 0;
				if (k.RealValue.IntValue == 1)
				{
					l = 3;
				}

				k.AttachedVariable = null;
				k.RealValue = new Parameter(l);
			}

			FragmentVariableValue m = fragment.GetVariableValue(FragmentHelper.LookupKey067, true);
			if (m != null) { m.AttachedVariable = null; m.RealValue = new Parameter(0); }

			FragmentVariableValue n = fragment.GetVariableValue(FragmentHelper.LookupKey066, true);
			if (n != null) { n.AttachedVariable = null; n.RealValue = new Parameter(0); }
		}

		public void Draw(System.Drawing.Graphics graphics) { anchor.Draw(graphics); }

		public enum AlignMode
		{
			Auto,
			Fixed,
			Unlocked
		}

		/// <summary>
		/// With l true, Auto maps 1 to 2, 3 to 1 and anything else to 2, while Fixed maps 1 and 2
		/// to 1 and anything else to 3. With l false, Auto gives 3 for 1 or 3 and Fixed gives 2 for
		/// 1 or 2, otherwise 0. Unlocked leaves the value unchanged, yet it is still written back.
		/// </summary>
		public void SetAlignment(AlignMode k, bool l = true)
		{
			FragmentVariableValue m = fragment.GetVariableValue(FragmentHelper.LookupKey011, true);
			if (m == null) { return; }

			int n = m.RealValue.IntValue;
			if (l)
			{
				switch (k)
				{
					case AlignMode.Auto:
						switch (n)
						{
							case 1:
								n = 2;
								break;
							case 3:
								n = 1;
								break;
							default:
								n = 2;
								break;
						}
						break;
					case AlignMode.Fixed:
						switch (n)
						{
							case 1:
								n = 1;
								break;
							case 2:
								n = 1;
								break;
							default:
								n = 3;
								break;
						}
						break;
					default:
						break;
				}
			}
			else
			{
				switch (k)
				{
					case AlignMode.Auto:
						n = (n == 1 || n == 3) ? 3 : 0;
						break;
					case AlignMode.Fixed:
						n = n == 2 || n == 1 ? 2 : 0;
						break;
				}
			}

			m.AttachedVariable = null;
			m.RealValue = n;
		}

		/// <summary>
		///  Проверяет пересечение линии измерения с плоскостью.
		///  </summary>
		/// <param name="k">Плоскость для поиска пересечения.</param>
		/// <param name="l">Дополнительное смещение элемента размера от точки пересечения с плоскостью.</param>
		/// <param name="m">Точка расположения элемента измерения. Если не указана, то будет определена автоматически.</param>
		///  <returns>Результат пересечения или null.</returns>
		public BodyBase ProjectOntoPlane(Plane k, double l = 0, BasePoint3D m = null)
		{
			// The measuring point falls back from the argument, to the stored base point, to the
			// anchor origin.
			BasePoint3D n = m;
			if (n == null) { n = basePoint; }

			if (n == null)
			{
				n = anchor.GetOriginPoint();
			}

			BodyBase o = anchor.FitToPlane(k, n);
			if (o != null)
			{
				// Extents are normalized before Depth, Thickness and Height are read below.
				o.NormalizeExtents();
				// Only the first successful fit sets the base point, so later projections keep
				// measuring from it.
				if (basePoint == null) { basePoint = o.Pivot; }

				if (o.Depth < 0)
				{
					// A negative depth flips the extra offset so it stays on the same side. For
					// example, depth -20 with l = 5 makes l = -5, and ApplyOffset(-15) then writes
					// through the negative-side variable.
					l *= -1;
				}

				if (!this.IsFlipped())
				{
					this.ApplyOffset(o.Depth - l);
				}

				// A closed fit stores thickness as height and height as radius, then switches to
				// mode two and unlocked-style Fixed alignment. An open fit stores thickness as
				// width and height as thickness, then switches to mode three.
				if (o.IsClosed)
				{
					this.SetHeight(o.Thickness);
					this.SetRadius(o.Height);
					this.SetModeTwo();
					this.SetAlignment(AlignMode.Fixed, false);
				}
				else
				{
					this.SetWidth(o.Thickness);
					this.SetThickness(o.Height);
					this.SetModeThree();
				}
			}

			return o;
		}

		/// <param name="k">Тело, в котором ищем жесткие грани.</param>
		/// <param name="l">Параметр в котором указывается, какую размерность нужно проставить между жесткими гранями.</param>
		/// <param name="m">Дополнительное смещение элемента размера от точки пересечения с плоскостью.</param>
		public BodyBase ProjectOperation(Operation k, FragmentHelper.ToggleOption l, double m)
		{
			// Intersects the anchor with every face of the operation's solid and projects onto the
			// face whose hit lies nearest the main LCS origin. The result is null when there is no
			// solid, no hit, or an option other than Primary or Secondary.
			BodyBase n = null;

			if (k.Geometry != null && k.Geometry.Solid != null)
			{
				List<Pair<ModelFace, Point3D>> q = new List<Pair<ModelFace, Point3D>>();

				foreach (object ac in k.Geometry.Solid)
				{
					foreach (ModelFace t in ((ModelBody)ac).Faces)
					{
						ModelFace u = t;
						// When a face's reference resolves to a ModelFace, that face replaces the
						// original before intersecting.
						if (t.CreateReference() != null && t.CreateReference().Topol is ModelFace)
						{
							ModelTopol w = t.CreateReference().Topol;
							u = (ModelFace)(w is ModelFace ? w : null);
						}

						Point3D v = anchor.IntersectFace(u);
						if (v != null)
						{
							Pair<ModelFace, Point3D> x = new Pair<ModelFace, Point3D>();
							x.Key = u;
							x.Value = v;
							q.Add(x);
						}
					}
				}

				double r = double.MaxValue;
				ModelFace s = null;
				foreach (Pair<ModelFace, Point3D> aa in q)
				{
					double distance = aa.Value.Distance(anchor.Context.MainLcs.Geometry.Origin);
					if (distance < r)
					{
						r = distance;
						s = aa.Key;
					}
				}

				if (s != null)
				{
					if (l == FragmentHelper.ToggleOption.Primary)
					{
						n = this.ProjectFace(s, l, m);
					}
					else if (l == FragmentHelper.ToggleOption.Secondary)
					{
						n = this.ProjectFace(s, l, m);
					}
				}
			}

			return n;
		}

		/// <summary>
		/// A planar face is used directly. For a curved surface, the anchor's origin axis is
		/// intersected over an unbounded interval, and the tangent plane at the nearest valid hit
		/// is built from the two principal directions, with their cross product as its normal.
		/// </summary>
		public BodyBase ProjectFace(ModelFace k, FragmentHelper.ToggleOption l, double m = 0)
		{
			if (k.Geometry == null) { return null; }

			Plane n = null;
			if (k.Geometry.Plane != null)
			{
				n = new Plane(k.Geometry.Plane);
			}
			else
			{
				LineCurve o = new LineCurve(anchor.OriginAxis);

				BaseSurface p = k.Geometry.Surface;
				// Falls back to the face's own surface when the geometry carries none.
				if (p == null) { p = k.Surface; }

				if (p != null)
				{
					IntersectCurveSurfaceData q = p.IntersectCurve(o, new Interval(double.MinValue, double.MaxValue), false, null);
					if (q != null)
					{
						IntersectCurveSurfaceData.Intersection r = null;
						double s = double.MaxValue;

						foreach (IntersectCurveSurfaceData.Intersection u in q)
						{
							if (u.Coord != null && u.Type != IntersectCurveSurfaceData.Intersection.IntersectionType.NoIntersection)
							{
								if (r == null)
								{
									r = u;
									s = r.Coord.Distance(anchor.OriginAxis.Origin);
								}
								else if (u.Coord.Distance(anchor.OriginAxis.Origin) < s)
								{
									s = u.Coord.Distance(anchor.OriginAxis.Origin);
									r = u;
								}
							}
						}

						if (r != null)
						{
							Direction w = k.Surface.PrincipalDirection1(r.UV);
							Direction x = k.Surface.PrincipalDirection2(r.UV);

							if (w != null && x != null)
							{
								n = new Plane(r.Coord, w.CrossProduct(x).NormalizedVector(), w.NormalizedVector());
							}
						}
					}
				}
			}

			// The stored base point is passed on, so ProjectOntoPlane uses it, or the anchor
			// origin when it is null.
			if (n == null) { return null; }

			return this.ProjectOntoPlane(n, m, basePoint);
		}

		/// <summary>
		///  Размещает элементы размера относительно грани с учетом инвертирования линии измерения.
		///  </summary>
		/// <param name="k">Первый измеряемый элемент размера.</param>
		/// <param name="l">Второй измеряемый элемент размера.</param>
		/// <param name="m">Измеряемый элемент размера.</param>
		public static void AlignPair(FragmentBinding k, FragmentBinding l, SketchFace m, bool n = false, Document o = null, bool p = false, string q = null, bool r = true, double s = 0)
		{
			// t becomes true when k's base point lies on the opposite side of the primary plane
			// from k's anchor origin. For example, w = 3 and y = -2 set it.
			bool t = false;

			Point3D u = m.PrimaryFrame.Origin;
			Direction v = SurfaceHelpers.DirectionBetweenPoints(u, new Point3D(k.GetAnchor().OriginAxis.Origin));
			Direction aa = SurfaceHelpers.DirectionBetweenPoints(u, new Point3D(l.GetAnchor().OriginAxis.Origin));
			double w = VectorMath.Dot(v, new Direction(m.PrimaryFrame.Plane.Normal));
			double x = VectorMath.Dot(aa, new Direction(m.PrimaryFrame.Plane.Normal));

			if (k.GetBasePoint() != null)
			{
				double y = VectorMath.Dot(SurfaceHelpers.DirectionBetweenPoints(u, k.GetBasePoint()), new Direction(m.PrimaryFrame.Plane.Normal));
				if ((w < 0 && y > 0) || (w > 0 && y < 0))
				{
					t = true;
				}
			}

			// When n is true, l's base point being on the opposite side of the plane toggles t
			// again.
			if (l.GetBasePoint() != null & n)
			{
				double z = VectorMath.Dot(SurfaceHelpers.DirectionBetweenPoints(u, l.GetBasePoint()), new Direction(m.PrimaryFrame.Plane.Normal));
				if ((x < 0 && z > 0) || (x > 0 && z < 0))
				{
					t = !t;
				}
			}

			// The change block opens only when p is true, a document is given and the name is
			// non-empty. The same check closes it at the end.
			if (p && o != null && !string.IsNullOrEmpty(q))
			{
				o.BeginChanges(q);
			}

			// A flipped face uses the anchor edge plane when visible, otherwise the primary or
			// secondary frame plane chosen by t. l is projected only when n is true.
			if (m.IsFlipped)
			{
				if (m.IsVisible)
				{
					if (t == false)
					{
						k.ProjectOntoPlane(m.AnchorEdge.Plane(), s);
					}
					else
					{
						k.ProjectOntoPlane(m.AnchorEdge.Plane(), s);
					}
				}
				else
				{
					if (t == false)
					{
						k.ProjectOntoPlane(m.PrimaryFrame.Plane, s);
					}
					else
					{
						k.ProjectOntoPlane(m.SecondaryFrame.Plane, s);
					}
				}

				if (n)
				{
					if (m.IsVisible)
					{
						if (t == false)
						{
							l.ProjectOntoPlane(m.AnchorEdge.Plane(), s);
						}
						else
						{
							l.ProjectOntoPlane(m.AnchorEdge.Plane(), s);
						}
					}
					else
					{
						if (t == false)
						{
							l.ProjectOntoPlane(m.PrimaryFrame.Plane, s);
						}
						else
						{
							l.ProjectOntoPlane(m.SecondaryFrame.Plane, s);
						}
					}
				}
			}
			else
			{
				// An unlocked face projects k on the start or extra edge and l on the last or end
				// edge; a locked face swaps each pair.
				if (!m.IsLocked)
				{
					if (t == false)
					{
						k.ProjectOntoPlane(m.StartEdge.Plane(), s);
					}
					else
					{
						k.ProjectOntoPlane(m.ExtraEdge.Plane(), s);
					}

					if (n)
					{
						if (t == false)
						{
							l.ProjectOntoPlane(m.LastEdge.Plane(), s);
						}
						else
						{
							l.ProjectOntoPlane(m.EndEdge.Plane(), s);
						}
					}
				}
				else if (m.IsLocked)
				{
					if (t == false)
					{
						k.ProjectOntoPlane(m.ExtraEdge.Plane(), s);
					}
					else
					{
						k.ProjectOntoPlane(m.StartEdge.Plane(), s);
					}

					if (n)
					{
						if (t == false)
						{
							l.ProjectOntoPlane(m.EndEdge.Plane(), s);
						}
						else
						{
							l.ProjectOntoPlane(m.LastEdge.Plane(), s);
						}
					}
				}
			}

			if (p && o != null && !string.IsNullOrEmpty(q))
			{
				o.EndChanges();
			}
		}

		/// <summary>
		///  Расстояние от начала координат.
		/// </summary>
		public enum OffsetSide
		{
			/// <summary>
			/// Used only by CreateAtOffset to choose which LCS origin the offset is measured from.
			/// </summary>
			Start,
			End,
			Middle
		}
	}
}
