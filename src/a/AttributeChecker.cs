using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
	/// <summary>
	/// Reads the values a fragment gives to the variables of its source document, by variable
	/// name.
	/// </summary>
	public static class AttributeChecker
	{
		/// <summary>The text of the named variable; null when the fragment has no such variable.</summary>
		public static string GetTextValue(Fragment3D fragment, string name)
		{
			return fragment?.GetVariableValue(name, false)?.TextValue;
		}

		/// <summary>The number of the named variable (read for change when forChange is set); 0 when the fragment has no such variable.</summary>
		public static double GetVariableValue(Fragment3D fragment, string name, bool forChange)
		{
			FragmentVariableValue value = fragment?.GetVariableValue(name, forChange);
			return value?.RealValue?.Value ?? 0.0;
		}

		/// <summary>Whether the fragment gives a value to the named variable (looked up for change when forChange is set).</summary>
		public static bool Exists(Fragment3D fragment, string name, bool forChange)
		{
			return fragment?.GetVariableValue(name, forChange) != null;
		}

		/// <summary>The number of the named variable as a whole number (rounded); 0 when the fragment has no such variable.</summary>
		public static int GetInteger(Fragment3D fragment, string name, bool forChange)
		{
			return (int)System.Math.Round(GetVariableValue(fragment, name, forChange));
		}

		/// <summary>Deletes the fragment from its document (nothing when it is in none).</summary>
		public static void Delete(Fragment3D fragment)
		{
			fragment?.Document?.DeleteObjects(new ObjectArray { fragment }, new DeleteOptions { Silent = true });
		}

		/// <summary>Regenerates a fragment just made, so its variables can be read and set (the callers set them next).</summary>
		public static void Check(Fragment3D fragment)
		{
			fragment?.Regenerate(false);
		}

		/// <summary>The number of the first of the named variables the fragment has (the name, then the other names in order); 0 when it has none of them.</summary>
		public static double GetVariableValue(Fragment3D fragment, string name, bool forChange, string[] otherNames)
		{
			FragmentVariableValue value = fragment?.GetVariableValue(name, forChange);
			for (int i = 0; value == null && otherNames != null && i < otherNames.Length; i++)
				value = fragment?.GetVariableValue(otherNames[i], forChange);
			return value?.RealValue?.Value ?? 0.0;
		}

		/// <summary>The named variable's number as the fragment gives it (a parameter, linked to a variable when it is); null when the fragment has no such variable.</summary>
		public static Parameter GetParameter(Fragment3D fragment, string name)
		{
			return fragment?.GetVariableValue(name, false)?.RealValue;
		}
	}
}
