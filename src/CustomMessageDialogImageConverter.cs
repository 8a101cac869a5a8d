using System;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// Converts a <see cref="CustomMessageDialogImage"/> and a custom image source into the image to show:
    /// the system's icon, the custom image source, or none.
    /// </summary>
    public class CustomMessageDialogImageConverter : IMultiValueConverter
    {
        private static BitmapSource FromIcon(Icon icon)
        {
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>Converts the image kind (values[0]) and custom image source (values[1]) into an image source.</summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            switch (values[0] as CustomMessageDialogImage?)
            {
                case CustomMessageDialogImage.Custom:
                    return values[1] as System.Windows.Media.ImageSource;
                case CustomMessageDialogImage.Information:
                    return FromIcon(SystemIcons.Information);
                case CustomMessageDialogImage.Question:
                    return FromIcon(SystemIcons.Question);
                case CustomMessageDialogImage.Warning:
                    return FromIcon(SystemIcons.Warning);
                case CustomMessageDialogImage.Error:
                    return FromIcon(SystemIcons.Error);
                default:
                    return null;
            }
        }

        /// <summary>Not supported: the image is shown only.</summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
