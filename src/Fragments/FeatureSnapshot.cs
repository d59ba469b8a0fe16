/*
 * Reads a notch surface description from a fragment's variables and exposes it through
 * INotchSurface. Create checks a presence flag chosen by the joint style. It builds a snapshot
 * only when that flag equals 1, fills it from the primary or secondary variable set and marks it
 * inactive; otherwise it returns null. Both readers scale the sizes and the tolerance by the
 * document's unit converter but keep the min and max values as read. The change event is stored
 * with lock-free add and remove, and Clone copies the read values onto a new snapshot of the same
 * fragment.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Config;
using App.Controls;
using A;
using App.Geometry.Contracts;
using a;

namespace Fragments
{
	class FeatureSnapshot : INotchSurface
	{
		public BaseSurface Surface()
		{
			return surface;
		}
		void SetSurface(BaseSurface value)
		{
			surface = value;
		}

		public NotchKind Target()
		{
			return target;
		}

		void SetTarget(NotchKind value)
		{
			target = value;
		}

		public double GetMinValue()
		{
			return minValue;
		}

		void SetMinValue(double value)
		{
			minValue = value;
		}

		public double GetMaxValue()
		{
			return maxValue;
		}
		void SetMaxValue(double value)
		{
			maxValue = value;
		}

		public double GetTolerance()
		{
			return tolerance;
		}

		void SetTolerance(double value)
		{
			tolerance = value;
		}

		/// <summary>
		/// Shape holds the six scaled sizes set by a reader, and it keeps its default when reading
		/// found no valid kind.
		/// </summary>
		public SurfaceParameters GetShape()
		{
			return shape;
		}

		void SetShape(SurfaceParameters value)
		{
			shape = value;
		}

		/// <summary>
		/// Whenever a reader sets the axis, it is the kind parsed from the type variable, so it is
		/// never Undefined.
		/// </summary>
		public ElementKind GetAxis()
		{
			return axis;
		}

		void SetAxis(ElementKind value)
		{
			axis = value;
		}

		public int GetIndex()
		{
			return index;
		}

		/// <summary>
		/// The index is written through SetChangeVersion and read through GetIndex.
		/// </summary>
		public void SetChangeVersion(int value)
		{
			index = value;
		}

		public bool IsVisible()
		{
			return visible;
		}


		/// <summary>
		/// SetActive drives IsVisible, and Create leaves new snapshots at false.
		/// </summary>
		public void SetActive(bool value)
		{
			visible = value;
		}

		public Fragment3D Fragment()
		{
			return fragment;
		}

		/// <summary>
		/// Lock-free subscription: the handler is combined with the delegate last seen, and the
		/// result is stored only if the field still holds that delegate. If another thread changed
		/// the field, CompareExchange returns the newer delegate and the loop retries with it.
		/// </summary>
		public void AddChanged(EventHandler value)
		{
			EventHandler current = changed;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref changed, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Uses the same retry loop as AddChanged. Removing a handler that is not subscribed leaves
		/// the delegate unchanged, and removing the last one leaves null.
		/// </summary>
		public void RemoveChanged(EventHandler value)
		{
			EventHandler current = changed;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref changed, remaining, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// changed holds the combined handlers kept by AddChanged and RemoveChanged, and null means
		/// there are no subscribers.
		/// </summary>
		BaseSurface surface;
		NotchKind target;
		double minValue;
		double tolerance;
		double maxValue;
		SurfaceParameters shape;
		ElementKind axis;
		int index;
		bool visible;
		EventHandler changed;


		Fragment3D fragment;

		/// <summary>
		/// The constructor is private, so snapshots come only from Create and Clone.
		/// </summary>
		FeatureSnapshot(Fragment3D application)
		{
			fragment = application;
		}

		/// <summary>
		/// Fills the snapshot from the primary variable set. Nothing is set unless the presence
		/// variable equals exactly 1 and the type string yields a kind other than Undefined;
		/// otherwise the fields keep their defaults.
		/// </summary>
		void ReadPrimaryParameters()
		{
			if (fragment == null)
			{
				return;
			}

			// Scale multiplies each size and the tolerance, so a stored 5 with Scale 10 becomes
			// 50.
			var unitConverter = new TFlex.Model.UnitConverter(fragment.Document);

			var hasOpoks = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey048, false, false, true);
			var typeOpok = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey052, false, false, true);
			var leftSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey054, false, false, true);
			AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey053, false, false, true);
			var topOpokSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey055, false, false, true);
			var bottomSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey056, false, false, true);
			var bottomOpokSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey057, false, false, true);
			var topSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey058, false, false, true);
			var rightSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey059, false, false, true);
			var heightOpok = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey049, false, false, true);
			var lenghtOpok = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey050, false, false, true);
			var leftOpokSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey051, false, false, true);
			AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey061, false, false, true);

			if (hasOpoks.GetParameter().Value == 1)
			{
				// The type variable's value is read as a string, and its parsed Kind decides
				// whether any field is set.
				var parametersForConstructDoc = new OperationType((typeOpok.GetValue() as string));

				if (parametersForConstructDoc.Kind() != ElementKind.Undefined)
				{
					var type = new SurfaceParameters
					{
						secondParameter = leftSize.GetParameter().Value * unitConverter.Scale,
						thirdParameter = topOpokSize.GetParameter().Value * unitConverter.Scale,
						fourthParameter = bottomSize.GetParameter().Value * unitConverter.Scale,
						fifthParameter = bottomOpokSize.GetParameter().Value * unitConverter.Scale,
						sixthParameter = topSize.GetParameter().Value * unitConverter.Scale,
						seventhParameter = rightSize.GetParameter().Value * unitConverter.Scale
					};

					SetShape(type);

					// Min and max are stored without scaling, unlike the sizes and the tolerance.
					SetMinValue(heightOpok.GetParameter().Value);

					SetMaxValue(lenghtOpok.GetParameter().Value);

					SetTolerance(leftOpokSize.GetParameter().Value * unitConverter.Scale);

					SetAxis(parametersForConstructDoc.Kind());
				}
			}

		}

		/// <summary>
		/// Follows the same steps as ReadPrimaryParameters over the secondary variable set,
		/// including the exactly-1 presence check and the Undefined kind check.
		/// </summary>
		void ReadSecondaryParameters()
		{
			if (fragment == null)
			{
				return;
			}

			var unitConverter = new TFlex.Model.UnitConverter(fragment.Document);

			var xHasOpoks = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey067, false, false, true);
			var xTypeOpok = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey071, false, false, true);
			var xLeftSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey073, false, false, true);
			AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey072, false, false, true);
			var yTopOpokSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey074, false, false, true);
			var yBottomSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey075, false, false, true);
			var zBottomOpokSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey076, false, false, true);
			var yTopSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey077, false, false, true);
			var zRightSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey078, false, false, true);
			var yHeightOpok = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey068, false, false, true);
			var xLenghtOpok = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey069, false, false, true);
			var xLeftOpokSize = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey070, false, false, true);
			AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey061, false, false, true);

			if (xHasOpoks.GetParameter().Value == 1)
			{
				var parametersForConstructDoc = new OperationType((xTypeOpok.GetValue() as string));

				if (parametersForConstructDoc.Kind() != ElementKind.Undefined)
				{
					var type = new SurfaceParameters
					{
						secondParameter = xLeftSize.GetParameter().Value * unitConverter.Scale,
						thirdParameter = yTopOpokSize.GetParameter().Value * unitConverter.Scale,
						fourthParameter = yBottomSize.GetParameter().Value * unitConverter.Scale,
						fifthParameter = zBottomOpokSize.GetParameter().Value * unitConverter.Scale,
						sixthParameter = yTopSize.GetParameter().Value * unitConverter.Scale,
						seventhParameter = zRightSize.GetParameter().Value * unitConverter.Scale
					};

					SetShape(type);
					SetMinValue(yHeightOpok.GetParameter().Value);
					SetMaxValue(xLenghtOpok.GetParameter().Value);
					SetTolerance(xLeftOpokSize.GetParameter().Value * unitConverter.Scale);
					SetAxis(parametersForConstructDoc.Kind());
				}
			}
		}

		/// <summary>
		/// The flag key depends on whether the style is Reinforced, while the reader used depends
		/// on whether the style equals the default JointStyle value.
		/// </summary>
		public static FeatureSnapshot Create(Fragment3D Fragment3D, JointStyle opoksIndication)
		{
			var Geometry = default(FeatureSnapshot);
			var sizeByIndication = opoksIndication == JointStyle.Reinforced ? FragmentHelper.LookupKey048 : FragmentHelper.LookupKey067;

			var flag = AttributeFinder.GetFragmentVariableValue(Fragment3D, sizeByIndication, false, false, true);

			// A missing parameter counts as absent rather than throwing, and only a value of
			// exactly 1 creates the snapshot.
			if (flag.GetParameter() != null ? flag.GetParameter().Value == 1 : false)
			{
				Geometry = new FeatureSnapshot(Fragment3D);

				if (opoksIndication == default(JointStyle))
				{
					Geometry.ReadPrimaryParameters();
				}
				else
				{
					Geometry.ReadSecondaryParameters();
				}

				// New snapshots start inactive, so IsVisible returns false until SetActive(true)
				// is called.
				Geometry.SetActive(false);
			}

			return Geometry;
		}

		/// <summary>
		/// Copies the surface, min, max, tolerance, shape, axis, index and visibility onto a new
		/// snapshot of the same fragment.
		/// </summary>
		public INotchSurface Clone()
		{
			var geometryDataStruct = new FeatureSnapshot(fragment);

			geometryDataStruct.SetSurface(Surface());
			geometryDataStruct.SetMinValue(GetMinValue());
			geometryDataStruct.SetMaxValue(GetMaxValue());
			geometryDataStruct.SetTolerance(GetTolerance());
			geometryDataStruct.SetShape(GetShape());
			geometryDataStruct.SetAxis(GetAxis());
			geometryDataStruct.SetChangeVersion(GetIndex());
			geometryDataStruct.SetActive(IsVisible());
			return geometryDataStruct;
		}
	}
}
