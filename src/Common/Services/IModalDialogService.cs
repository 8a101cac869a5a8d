namespace ThermoFisher.UXLibrary.Common.Services
{
    /// <summary>
    /// Shows a view model's view in a modal dialog.
    /// </summary>
    public interface IModalDialogService
    {
        /// <summary>
        /// Shows the view model's view modally and returns the dialog's result.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="options">The window's options; null gives the defaults of <see cref="WindowOptions"/>.</param>
        bool? ShowModalDialog(IWindowViewModel viewModel, WindowOptions options = null);
    }
}
