/*
 * Binding converter for a log-scale control. It maps an int to its natural logarithm and maps back
 * by exponentiating and rounding, so 100 becomes about 4.605 and converts back to 100.
 */
using System;
using OctaneUI.Properties;
using System.Windows;
using System.Windows.Data;

namespace OctaneUI
{
    public class LogScaleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The boxed value is unboxed as int, so only int sources convert.
            double doubleVal = (int)value;
            return System.Math.Log(doubleVal);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double doubleVal = (double)value;
            return (int)System.Math.Round(System.Math.Exp(doubleVal));
        }
    }
}
