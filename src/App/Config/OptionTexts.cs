/*
 * Exposes thirteen option texts as public static strings, each read once from localized resources
 * when the class is first used. They are plain fields rather than constants, so they keep the
 * values read at initialization and other code can reassign them.
 */
namespace App.Config
{
	public class OptionTexts
	{
		
		/// <summary>
		/// Field initializers run in textual order during static initialization, so a resource
		/// lookup that throws here makes the whole type unusable through a
		/// TypeInitializationException.
		/// </summary>
		public static string Option01 = Localization2.ResourceStrings.Option01Text();
		
		public static string Option02 = Localization2.ResourceStrings.Option02Text();
		
		public static string Option03 = Localization2.ResourceStrings.Option03Text();
		
		public static string Option04 = Localization2.ResourceStrings.Option04Text();
		
		public static string Option05 = Localization2.ResourceStrings.Option05Text();
		
		public static string Option06 = Localization2.ResourceStrings.Option06Text();
		
		public static string Option07 = Localization2.ResourceStrings.Option07Text();
		
		public static string Option08 = Localization2.ResourceStrings.Option08Text();
		
		public static string Option09 = Localization2.ResourceStrings.Option09Text();
		
		public static string Option10 = Localization2.ResourceStrings.Option10Text();
		
		public static string Option11 = Localization2.ResourceStrings.Option11Text();
		
		public static string Option12 = Localization2.ResourceStrings.Option12Text();
		
		public static string Option13 = Localization2.ResourceStrings.Option13Text();
	}
}
