/*
 * WPF multi-binding converter that yields true only when exactly two bound values are equal by
 * object.Equals. Any other count gives false, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Converters
{
    public class EqualityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length != 2)
                return false;

            object left = values[0];
            object right = values[1];

            // Boxed values compare by value and type, so int 5 matches int 5 but not long 5.
            return object.Equals(left, right);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
