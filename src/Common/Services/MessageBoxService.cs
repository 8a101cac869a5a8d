using System.Windows;

namespace ThermoFisher.UXLibrary.Common.Services
{
    /// <summary>
    /// Shows WPF message boxes over the application's main window.
    /// </summary>
    public class MessageBoxService : IMessageBoxService
    {
        private readonly IApplicationDimmerService _applicationDimmerService;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxService"/> class.
        /// </summary>
        /// <param name="applicationDimmerService">Dims the application while a message box is open; null for no dimming.</param>
        public MessageBoxService(IApplicationDimmerService applicationDimmerService = null)
        {
            _applicationDimmerService = applicationDimmerService;
        }

        /// <summary>
        /// Shows a message box and returns the user's answer.
        /// </summary>
        public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon,
            MessageBoxResult defaultResult = MessageBoxResult.None)
        {
            var owner = ModalDialogService.FindOwnerWindow();

            using (_applicationDimmerService == null ? null : _applicationDimmerService.CreateDimmer())
            {
                return owner == null
                    ? MessageBox.Show(messageBoxText, caption, button, icon, defaultResult)
                    : MessageBox.Show(owner, messageBoxText, caption, button, icon, defaultResult);
            }
        }
    }
}
