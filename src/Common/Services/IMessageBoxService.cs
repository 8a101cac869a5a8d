using System.Windows;

namespace ThermoFisher.UXLibrary.Common.Services
{
    /// <summary>
    /// Shows message boxes.
    /// </summary>
    public interface IMessageBoxService
    {
        /// <summary>
        /// Shows a message box and returns the user's answer.
        /// </summary>
        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon,
            MessageBoxResult defaultResult = MessageBoxResult.None);
    }
}
