/*
 * Multi-binding converter that returns true only when the first two values are both ChoiceItem
 * objects with equal Type. A null value or a value of any other type gives false.
 */
using System;
using System.Windows.Data;
namespace WELBETOR.RalreRio.Plugins.RodsConnections.Controls.RadioPanelControl.Converter
{
    public class EqualityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // At least two values are required, because values[1] is always read.
            object first = values[0];
            object second = values[1];
            if (first == null)
                return false;
            if (first is m.ChoiceItem firstItem)
            {
                if (second == null)
                    return false;
                if (second is m.ChoiceItem secondItem)
                {
                    bool same = firstItem.Type == secondItem.Type;
                    return same;
                }
            }
            return false;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
