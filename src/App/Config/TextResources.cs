/*
 * Exposes eight label texts as public static string fields, each read from localized resources
 * during the class's static initialization. They are reassignable fields rather than constants.
 */
namespace App.Config
{
	public class TextResources
	{
		
		public static string LabelOne = Localization2.ResourceStrings.LabelOneText();
		
		public static string LabelTwo = Localization2.ResourceStrings.LabelTwoText();
		
		public static string LabelThree = Localization2.ResourceStrings.LabelThreeText();
		
		public static string LabelFour = Localization2.ResourceStrings.LabelFourText();
		
		public static string LabelFive = Localization2.ResourceStrings.LabelFiveText();
		
		public static string LabelSix = Localization2.ResourceStrings.LabelSixText();
		
		public static string LabelSeven = Localization2.ResourceStrings.LabelSevenText();
		
		public static string LabelEight = Localization2.ResourceStrings.LabelEightText();
	}
}
