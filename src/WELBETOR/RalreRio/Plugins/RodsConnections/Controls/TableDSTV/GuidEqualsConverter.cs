/*
 * A multi-binding converter that returns true only when exactly two values arrive and both are
 * equal Guids, and false for nulls, other types or any other count; ConvertBack always throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WELBETOR.RalreRio.Plugins.RodsConnections.Controls.TableDSTV
{
    public class GuidEqualsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length == 2 && values[0] is Guid id1 && values[1] is Guid id2)
            {
                return id1 == id2;
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
