using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace DrabeTia.Client.Modules.SpeechRecognition.Views
{
    /// <summary>
    /// Conversions between the colours of the Windows Forms bar and those of the WPF correction
    /// view, and the colour texts the settings keep (e.g. "#FFFFFF00").
    /// </summary>
    internal static class ColourHelpers
    {
        /// <summary>The colour a settings text names, or the default when it names none.</summary>
        public static Color ParseColor(string text, Color defaultColor)
        {
            if (string.IsNullOrWhiteSpace(text)) return defaultColor;
            try
            {
                return (Color)ColorConverter.ConvertFromString(text);
            }
            catch (FormatException)
            {
                return defaultColor;
            }
        }

        public static System.Drawing.Color ToWindowsFormsColor(this Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static System.Drawing.Color ToWindowsFormsColor(this SolidColorBrush brush)
        {
            return brush.Color.ToWindowsFormsColor();
        }

        public static Color ToWpfColor(this System.Drawing.Color color)
        {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static SolidColorBrush ToSolidColorBrush(this System.Drawing.Color color)
        {
            return new SolidColorBrush(color.ToWpfColor());
        }
    }

    /// <summary>A font size in points as WPF's device-independent size (96 per inch).</summary>
    internal class FontSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) * 96.0 / 72.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) * 72.0 / 96.0;
        }
    }
}
