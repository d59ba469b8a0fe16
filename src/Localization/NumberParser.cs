/*
 * Parses text as numbers using one culture named by a resource string, so results do not depend on
 * the machine's current culture.
 */
using Localization;
namespace Localization
{
    using System.Globalization;
    public class NumberParser
    {
        public static double ParseDouble(string text)
        {
            CultureInfo provider = new CultureInfo(Localization2.ResourceStrings.yD());
            double result = double.NaN;
            // Text that cannot be parsed gives NaN.
            if (!double.TryParse(text, NumberStyles.Float, provider, out result))
                result = double.NaN;
            return result;
        }
        
        public static int ParseInt(string text)
        {
            CultureInfo provider = new CultureInfo(Localization2.ResourceStrings.yD());
            int result = 0;
            // On failure the result is 0, the value TryParse writes.
            int.TryParse(text, NumberStyles.Float, provider, out result);
            return result;
        }
    }
}
