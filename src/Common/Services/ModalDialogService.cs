using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace ThermoFisher.UXLibrary.Common.Services
{
    /// <summary>
    /// Shows a view model's view in a modal window. The view is the type named as the view model,
    /// with "ViewModel" replaced by "View", in the view model's assembly.
    /// </summary>
    public class ModalDialogService : IModalDialogService
    {
        private readonly IApplicationDimmerService _applicationDimmerService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModalDialogService"/> class.
        /// </summary>
        /// <param name="applicationDimmerService">Dims the application while a dialog is open; null for no dimming.</param>
        public ModalDialogService(IApplicationDimmerService applicationDimmerService = null)
        {
            _applicationDimmerService = applicationDimmerService;
        }

        /// <summary>
        /// Gets the application's main window when it is shown, to own and centre a dialog on.
        /// </summary>
        internal static Window FindOwnerWindow()
        {
            var owner = (Application.Current == null) ? null : Application.Current.MainWindow;
            return (owner != null && owner.IsVisible) ? owner : null;
        }

        /// <summary>
        /// Creates the view of the view model, searching from the view model's type through its base types.
        /// </summary>
        private static FrameworkElement CreateView(IWindowViewModel viewModel)
        {
            for (var type = viewModel.GetType(); type != null; type = type.BaseType)
            {
                var viewType = type.Assembly.GetType(type.FullName.Replace("ViewModel", "View"));
                if (viewType != null && typeof(FrameworkElement).IsAssignableFrom(viewType))
                {
                    var view = (FrameworkElement)Activator.CreateInstance(viewType);
                    view.DataContext = viewModel;
                    return view;
                }
            }

            throw new InvalidOperationException("No view found for " + viewModel.GetType().FullName + ".");
        }

        /// <summary>
        /// Shows the view model's view modally and returns the dialog's result.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="options">The window's options; null gives the defaults of <see cref="WindowOptions"/>.</param>
        public bool? ShowModalDialog(IWindowViewModel viewModel, WindowOptions options = null)
        {
            Requires.NotNull(viewModel, "viewModel");
            options = options ?? new WindowOptions();

            var owner = FindOwnerWindow();
            var view = CreateView(viewModel);
            var window = new Window
            {
                Content = view,
                WindowStyle = options.WindowStyle,
                ResizeMode = options.IsUserSizable ? ResizeMode.CanResize : ResizeMode.NoResize,
                ShowInTaskbar = false,
                Owner = owner,
                WindowStartupLocation = (owner == null) ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner,
            };
            window.SetBinding(Window.TitleProperty, new Binding("Title") { Source = viewModel });

            if (options.InitialSize.IsEmpty)
            {
                window.SizeToContent = SizeToContent.WidthAndHeight;
            }
            else
            {
                window.Width = options.InitialSize.Width;
                window.Height = options.InitialSize.Height;
            }

            if (options.IsConstrainedToContentMinMax)
            {
                window.MinWidth = view.MinWidth;
                window.MinHeight = view.MinHeight;
                window.MaxWidth = view.MaxWidth;
                window.MaxHeight = view.MaxHeight;
            }

            var isCloseRequested = false;
            EventHandler<CloseWindowRequestedEventArgs> closeWindowRequested = (sender, e) =>
            {
                isCloseRequested = true;
                window.DialogResult = e.DialogResult;
            };
            CancelEventHandler closing = (sender, e) =>
            {
                // Only the view model's request closes a window that the user may not close.
                e.Cancel = !isCloseRequested && (!options.IsUserClosable || !viewModel.IsCloseAllowed);
            };

            viewModel.CloseWindowRequested += closeWindowRequested;
            window.Closing += closing;
            try
            {
                using (_applicationDimmerService == null ? null : _applicationDimmerService.CreateDimmer())
                {
                    return window.ShowDialog();
                }
            }
            finally
            {
                viewModel.CloseWindowRequested -= closeWindowRequested;
            }
        }
    }
}
