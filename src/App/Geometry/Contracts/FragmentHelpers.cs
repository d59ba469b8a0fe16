using System;
using System.Collections.Generic;
using System.IO;
using Fragments;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using A;
using Geometry;
using D;
using App.Fragments;
using App.Model.Processing;
using App.Placement;
using Localization2;

namespace App.Geometry.Contracts
{
	/// <summary>
	/// Takes data out of a Fragment3D and finds fragment operations in the model. FillHandrailData
	/// ties the reading steps together and is what FragmentHandrail calls.
	/// </summary>
	public static class FragmentHelpers
	{
		/// <summary>
		/// Appends fileName directly to the full path of directory with no separator, so directory must already end in
		/// one: directory "C:\lib\" with fileName "rail.grb" gives "C:\lib\rail.grb". The directory is the second
		/// argument.
		/// </summary>
		public static string CombineWithDirectory(string fileName, string directory)
		{
			return Path.GetFullPath(directory) + fileName;
		}

		/// <summary>
		/// Fills data in a fixed order: parameters, category, source file, working directory, then
		/// variables. GetSourceDirectory must come after SourceFile is set, because it reads that
		/// path and may overwrite it.
		/// </summary>
		public static void FillHandrailData(Fragment3D fragment, HandrailData data)
		{
			FragmentHelpers.ReadParameters(fragment, data.Parameters);
			// The category is always End here, overriding the Middle default that HandrailData
			// starts with.
			data.Category = SegmentKind.End;
			data.SourceFile = fragment.FullFilePath;
			data.WorkingDirectory = FragmentHelpers.GetSourceDirectory(data);
			data.FragmentVariables = FragmentHelpers.ReadVariables(fragment);
			// Marks the variable list as new, so consumers of the data pick it up.
			data.VariablesChanged = true;
		}

		/// <summary>
		/// Returns null, not an empty list, for a null fragment. Otherwise each variable the
		/// fragment lists is looked up again by its name through AttributeFinder, in the fragment's
		/// order.
		/// </summary>
		public static List<ParameterValue> ReadVariables(Fragment3D fragment)
		{
			bool flag = fragment == null;
			List<ParameterValue> result;
			if (flag)
			{
				result = null;
			}
			else
			{
				List<ParameterValue> list = new List<ParameterValue>();
				foreach (FragmentVariableValue fragmentVariableValue in fragment.GetVariables())
				{
					ParameterValue item = AttributeFinder.GetFragmentVariableValue(fragment, fragmentVariableValue.Name, false, false, true);
					list.Add(item);
				}
				result = list;
			}
			return result;
		}

		/// <summary>
		/// Copies named attributes of fragment c into d. Several values have fallbacks: when the
		/// first attribute name does not exist, a second name is read instead.
		/// </summary>
		public static void ReadParameters(Fragment3D c, ParameterSet d)
		{
			d.SetName(a.AttributeChecker.GetTextValue(c, ResourceStrings.agJ()));
			d.SetDepth(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agj(), false, new string[0]));
			bool flag = a.AttributeChecker.Exists(c, ResourceStrings.agK(), false);
			if (flag)
			{
				d.SetHeight(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agK(), false, new string[0]));
			}
			else
			{
				d.SetHeight(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agk(), false, new string[0]));
			}
			d.SetThickness(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agL(), false, new string[0]));
			// Material has three levels. The first text attribute is used if present, then a
			// second text attribute. Failing both, a numeric attribute is turned into a name by
			// GetUnitName.
			bool flag2 = a.AttributeChecker.Exists(c, ResourceStrings.agl(), false);
			if (flag2)
			{
				d.SetMaterial(a.AttributeChecker.GetTextValue(c, ResourceStrings.agl()));
			}
			else
			{
				bool flag3 = a.AttributeChecker.Exists(c, ResourceStrings.agM(), false);
				if (flag3)
				{
					d.SetMaterial(a.AttributeChecker.GetTextValue(c, ResourceStrings.agM()));
				}
				else
				{
					d.SetMaterial(FragmentHelpers.GetUnitName(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agm(), false, new string[0])));
				}
			}
			d.SetOffsetX(a.AttributeChecker.GetVariableValue(c, ResourceStrings.aGU(), false, new string[0]));
			d.SetOffsetY(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agN(), false, new string[0]));
			d.SetOffsetZ(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agn(), false, new string[0]));
			d.SetAngle(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agO(), false, new string[0]));
			d.SetCount(a.AttributeChecker.GetInteger(c, ResourceStrings.ago(), false));
			d.SetStep(a.AttributeChecker.GetInteger(c, ResourceStrings.agP(), false));
			d.SetMinValue(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agh(), false, new string[0]));
			bool flag4 = a.AttributeChecker.Exists(c, ResourceStrings.agp(), false);
			if (flag4)
			{
				d.SetMaxValue(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agp(), false, new string[0]));
			}
			else
			{
				d.SetMaxValue(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agQ(), false, new string[0]));
			}
			bool flag5 = a.AttributeChecker.Exists(c, ResourceStrings.agq(), false);
			if (flag5)
			{
				d.SetPitch(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agq(), false, new string[0]));
			}
			else
			{
				d.SetPitch(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agR(), false, new string[0]));
			}
			d.SetSpacing(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agr(), false, new string[0]));
			d.SetRadius(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agS(), false, new string[0]));
			d.SetTilt(a.AttributeChecker.GetVariableValue(c, ResourceStrings.ags(), false, new string[0]));
			d.SetRepeats(a.AttributeChecker.GetInteger(c, ResourceStrings.agT(), false));
			d.SetScale(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agt(), false, new string[0]));
			d.SetRatio(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agI(), false, new string[0]));
			d.SetMargin(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agU(), false, new string[0]));
			d.SetDepthLimit(a.AttributeChecker.GetVariableValue(c, ResourceStrings.agu(), false, new string[0]));
			d.SetOrdinal(a.AttributeChecker.GetInteger(c, ResourceStrings.agV(), false));
		}

		/// <summary>
		/// Uses exact equality: only 1.0 gives afw; 0, 2 or 1.0000001 all give afW.
		/// </summary>
		public static string GetUnitName(double c)
		{
			string result;
			if (c == 1.0)
			{
				result = FixtureCatalog.afw;
			}
			else
			{
				result = FixtureCatalog.afW;
			}
			return result;
		}

		public static double ToDisplayUnits(double radians)
		{
			return App.Config.AngleMath.ToDegrees(radians);
		}

		public static double FromDisplayUnits(double degrees)
		{
			return App.Config.AngleMath.ToRadians(degrees);
		}

		/// <summary>
		/// Returns the height when d is an odd multiple of 90 (90, 270, -90) and the width
		/// otherwise (0, 180, 45). For example, with width 100, height 40 and d = 90, the result is
		/// 40. A null fragment gives 0.
		/// </summary>
		public static double GetLengthForAngle(FragmentBase c, double d)
		{
			bool flag = c == null;
			double result;
			if (flag)
			{
				result = 0.0;
			}
			else
			{
				double num = c.GetWidth();
				bool flag2 = d % 90.0 == 0.0 && d % 180.0 != 0.0;
				if (flag2)
				{
					num = c.GetHeight();
				}
				result = num;
			}
			return result;
		}

		/// <summary>
		/// The mirror image of GetLengthForAngle. With the same width 100, height 40 and d = 90,
		/// this returns 100, and for d = 0 or 180 it returns 40.
		/// </summary>
		public static double GetWidthForAngle(FragmentBase c, double d)
		{
			bool flag = c == null;
			double result;
			if (flag)
			{
				result = 0.0;
			}
			else
			{
				double num = c.GetHeight();
				bool flag2 = d % 90.0 == 0.0 && d % 180.0 != 0.0;
				if (flag2)
				{
					num = c.GetWidth();
				}
				result = num;
			}
			return result;
		}

		/// <summary>
		/// A null argument returns CachedText004 and changes nothing.
		/// </summary>
		public static string GetSourceDirectory(HandrailData c)
		{
			bool flag = c == null;
			string result;
			if (flag)
			{
				result = ResourceStrings.CachedText004();
			}
			else
			{
				// Defaults come from FixtureCatalog.CombinedPathText. They are replaced only when
				// SourceFile is non-blank and its directory exists on disk.
				string text = FixtureCatalog.CombinedPathText;
				string text2 = Path.GetDirectoryName(FixtureCatalog.CombinedPathText);
				try
				{
					bool flag2 = !string.IsNullOrWhiteSpace(c.SourceFile);
					if (flag2)
					{
						string directoryName = Path.GetDirectoryName(c.SourceFile);
						bool flag3 = !string.IsNullOrEmpty(directoryName) && Directory.Exists(directoryName);
						if (flag3)
						{
							text2 = directoryName;
							text = c.SourceFile;
						}
					}
				}
				catch
				{
				}
				// This always writes SourceFile back. When its directory was not found, the source
				// file is replaced by the catalog path.
				c.SourceFile = text;
				// The returned directory always ends with the yk resource string, which is
				// appended once if it is missing.
				bool flag4 = !text2.EndsWith(ResourceStrings.yk());
				if (flag4)
				{
					text2 += ResourceStrings.yk();
				}
				result = text2;
			}
			return result;
		}

		/// <summary>
		/// Adds 4 and then enforces a floor of 22. For example, 10 gives 14, raised to 22; 30 gives
		/// 34.
		/// </summary>
		public static double AddMarginAndClamp(double c)
		{
			double num = c + 4.0;
			bool flag = num < 22.0;
			if (flag)
			{
				num = 22.0;
			}
			return num;
		}

		/// <summary>
		/// Returns a wrapper only when ClassifyOperation rates c as Round, Custom or Oval and the
		/// operation it resolves is a Fragment3D. That resolved operation, not c itself, is
		/// wrapped. Every other case returns null.
		/// </summary>
		public static FragmentBase FindFragmentOperation(ModelObject c, global::Profiles.IRecordRepository d)
		{
			FragmentBase result = null;
			Operation operation = null;
			bool flag = c is Operation;
			if (flag)
			{
				ProfileType profileType = OperationRegistry.ClassifyOperation(c as Operation, out operation, true);
				bool isKnownProfile = profileType == ProfileType.Round || profileType == ProfileType.Custom || profileType == ProfileType.Oval;
				if (isKnownProfile)
				{
					bool flag2 = operation is Fragment3D;
					if (flag2)
					{
						result = FragmentBase.CreateFromFragment(operation as Fragment3D, d, ResourceStrings.CachedText004());
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Needs three things: the anchorplate search ends Running or Failed, the operation it
		/// found is a Fragment3D, and the LCS holder at c itself is a FragmentOperation. If any
		/// check fails, the result is null. d is passed straight to FindAnchorplateOperation.
		/// </summary>
		public static FragmentOperation FindHandrailOperation(ModelObject c, bool d)
		{
			FragmentOperation result = null;
			bool flag = c is Operation;
			if (flag)
			{
				Operation operation = null;
				SolverState state = AnchorplateLocator.FindAnchorplateOperation(c as Operation, out operation, d);
				bool flag2 = state == SolverState.Running || state == SolverState.Failed;
				if (flag2)
				{
					bool flag3 = operation != null && operation is Fragment3D;
					if (flag3)
					{
						ILcsHolder lcsHolder = AnchorplateLocator.GetAnchorplateAt(c as Operation, null);
						bool flag4 = lcsHolder != null && lcsHolder is FragmentOperation;
						if (flag4)
						{
							result = (lcsHolder as FragmentOperation);
						}
					}
				}
			}
			return result;
		}
	}
}
