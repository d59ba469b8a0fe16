namespace Localization2
{
	// Hidden-string accessors FragmentBinding reads as properties; each returns its own name.
	internal partial class ResourceStrings
	{
		public static string LcsNotFoundText => nameof(LcsNotFoundText);

		public static string SheetPatternText1 => nameof(SheetPatternText1);

		public static string SheetPatternText2 => nameof(SheetPatternText2);

		public static string SheetPatternText3 => nameof(SheetPatternText3);
	}
}
