using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using ThermoFisher.UXLibrary.Common;
using ThermoFisher.UXLibrary.Common.Services;
using ThermoFisher.UXLibrary.Controls.Properties;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Class for presenting the about box.
    /// </summary>
    public class AboutBoxPresenter : IAboutBoxPresenter
    {
        /// <summary>
        /// Header image and logo are held as functions so each presentation builds fresh image
        /// sources at the moment the about box opens.
        /// </summary>
        private readonly Func<ImageSource> _headerImageSourceFunc;
        private readonly IModalDialogService _modalDialogService;

        private readonly IVersionInformationPresenter _versionInformationPresenter;
        private readonly IEulaPresenter _eulaPresenter;

        /// <summary>
        /// Gets the view model's command collection after the version and licence buttons are
        /// added, so it can append, reorder or remove buttons.
        /// </summary>
        private readonly Action<Collection<UiCommandSource>> _commandCollectionModifier;

        /// <summary>
        /// Gets the product information.
        /// </summary>
        /// <value>The product information.</value>
        public IProductInformation ProductInformation { get; protected set; }

        /// <summary>
        /// Gets the logo image source function.
        /// </summary>
        /// <value>The logo image source function.</value>
        public Func<ImageSource> LogoImageSourceFunc { get; protected set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutBoxPresenter"/> class.
        /// </summary>
        /// <param name="modalDialogService">The modal dialog service.</param>
        /// <param name="headerImageSourceFunc">The system title image source function.</param>
        /// <param name="productInformation">The product information.</param>
        /// <param name="versionInformationPresenter">The version information presenter.</param>
        /// <param name="eulaPresenter">The eula presenter.</param>
        /// <param name="commandCollectionModifier">An action used to modify the command collection.</param>
        public AboutBoxPresenter(IModalDialogService modalDialogService, Func<ImageSource> headerImageSourceFunc,
            IProductInformation productInformation = null,
            IVersionInformationPresenter versionInformationPresenter = null,
            IEulaPresenter eulaPresenter = null,
            Action<Collection<UiCommandSource>> commandCollectionModifier = null)
        {
            // The other arguments may be null; only the dialog service is required to show
            // anything.
            Requires.NotNull(modalDialogService, "modalDialogService");

            _headerImageSourceFunc = headerImageSourceFunc;
            _modalDialogService = modalDialogService;

            // A missing product information falls back to one read from the entry assembly with no
            // registry lookup.
            ProductInformation = productInformation ?? new ProductInformation();

            _versionInformationPresenter = versionInformationPresenter;
            _eulaPresenter = eulaPresenter;
            _commandCollectionModifier = commandCollectionModifier;

            // Defaults to a borderless window; callers may change WindowStyle before each
            // PresentAboutBox call.
            WindowStyle = WindowStyle.None;

        }

        /// <summary>
        /// Gets or sets the style of the AboutBox window.
        /// </summary>
        /// <value>The style of the AboutBox window.</value>
        public WindowStyle WindowStyle { get; set; }

        /// <summary>
        /// Creates the view model.
        /// </summary>
        /// <returns>AboutBoxViewModel.</returns>
        protected virtual AboutBoxViewModel CreateViewModel()
        {
            // Close button is always shown here; the presenter offers no way to hide it.
            var viewModel = new AboutBoxViewModel(ProductInformation,
                _versionInformationPresenter, _eulaPresenter, true);

            if (_headerImageSourceFunc != null)
            {
                viewModel.HeaderImageSource = _headerImageSourceFunc();
            }

            // Assigned only when set, so the view model's default logo from the resource
            // dictionary stays in place otherwise.
            if (LogoImageSourceFunc != null)
            {
                viewModel.LogoImageSource = LogoImageSourceFunc();
            }

            return viewModel;
        }

        /// <summary>
        /// Presents the about box.
        /// </summary>
        public void PresentAboutBox()
        {
            var viewModel = CreateViewModel();

            // Runs after CreateViewModel, so any commands a subclass adds there are also visible
            // to the modifier.
            if (_commandCollectionModifier != null)
            {
                _commandCollectionModifier(viewModel.AdditionalCommands);
            }

            // The dialog result is ignored; the about box only informs.
            _modalDialogService.ShowModalDialog(viewModel, new WindowOptions()
            {
                WindowStyle = WindowStyle
            });
        }
    }
}
