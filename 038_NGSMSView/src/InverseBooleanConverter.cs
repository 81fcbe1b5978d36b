/*
 * A one-way WPF value converter that negates a bool, for bindings that need the opposite of the
 * source value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;

using NGSMSView.Properties;
using System.Windows.Controls.Primitives;
using DorriLia;

namespace NGSMSView
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only bool targets are accepted; the value is unboxed directly, so a non-bool value
            // throws, and true converts to false.
            if (targetType != typeof(bool))
                throw new InvalidOperationException(NGSMSViewRes.TheTargetMustBeABool_Message);
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack always throws, so bindings using this converter must not write back to
            // their source.
            throw new NotSupportedException();
        }

    }


}
