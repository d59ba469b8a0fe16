/*
 * Looks up a parameter value by name, ignoring case and surrounding spaces; the first match wins,
 * otherwise a StringTable default.
 */
namespace App.Reports;

public static class ParameterExtensions
{
	public static string LookupValue(this ParameterValue[] a, string b)
	{
		string text = Strings.StringTable.GetText30();
		ParameterValue[] array = a;
		foreach (ParameterValue parameter in array)
		{
			if (parameter.Name.ToLower().Trim() == b.ToLower().Trim())
			{
				text = parameter.Value;
				break;
			}
		}
		return text;
	}
}
