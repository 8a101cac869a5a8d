using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ThermoFisher.UXLibrary.Common;
using ThermoFisher.UXLibrary.Common.Services;
using ThermoFisher.UXLibrary.Controls.Properties;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Presentation model for the <see cref="AboutBoxView" />.
    /// </summary>
    public class AboutBoxViewModel : ViewModelBase, IWindowViewModel
    {
        private string _title;
        /// <summary>
        /// Starts true so the parameterless constructor and XAML design data show the close button.
        /// </summary>
        private bool _showCloseButton = true;
        private IProductInformation _productInformation;
        private ImageSource _headerImageSource;
        private ImageSource _logoImageSource;

        /// <summary>
        /// Occurs when a window is requested to close.
        /// </summary>
        public event EventHandler<CloseWindowRequestedEventArgs> CloseWindowRequested;

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value, () => Title); }
        }

        /// <summary>
        /// Gets a value indicating whether close is allowed.
        /// </summary>
        /// <value><c>true</c> if this instance is close allowed; otherwise, <c>false</c>.</value>
        public virtual bool IsCloseAllowed
        {
            // Always true, so the window may be closed at any time; subclasses may override.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show close button.
        /// </summary>
        /// <value><c>true</c> to show the close button; otherwise, <c>false</c>.</value>
        public bool ShowCloseButton
        {
            get { return _showCloseButton; }
            set { SetProperty(ref _showCloseButton, value, () => ShowCloseButton); }
        }

        /// <summary>
        /// Gets or sets the header image source.
        /// </summary>
        /// <value>The header image source.</value>
        public ImageSource HeaderImageSource
        {
            get { return _headerImageSource; }
            set { SetProperty(ref _headerImageSource, value, () => HeaderImageSource); }
        }


        /// <summary>
        /// Gets or sets the logo image source.
        /// </summary>
        /// <value>The logo image source.</value>
        public ImageSource LogoImageSource
        {
            get { return _logoImageSource; }
            set { SetProperty(ref _logoImageSource, value, () => LogoImageSource); }
        }

        /// <summary>
        /// Gets or sets the product information.
        /// </summary>
        /// <value>The product information.</value>
        public IProductInformation ProductInformation
        {
            get { return _productInformation; }
            set { SetProperty(ref _productInformation, value, () => ProductInformation); }
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>The close command.</value>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Gets the additional commands.
        /// </summary>
        /// <value>The additional commands.</value>
        public ObservableCollection<UiCommandSource> AdditionalCommands { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutBoxViewModel"/> class.
        /// </summary>
        public AboutBoxViewModel()
            : this(CreateDefaultProductInformation(), null, null, true)
        {
            // Redundant with the chained constructor, which already set ShowCloseButton to true.
            _showCloseButton = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutBoxViewModel"/> class.
        /// </summary>
        /// <param name="productInformation">The product registration information.</param>
        /// <param name="versionInformationPresenter">The version information presenter.</param>
        /// <param name="eulaPresenter">The eula presenter.</param>
        /// <param name="showCloseButton">Value indicating whether to show the close button.</param>
        public AboutBoxViewModel(IProductInformation productInformation, 
            IVersionInformationPresenter versionInformationPresenter = null, IEulaPresenter eulaPresenter = null,
            bool showCloseButton = true)
        {
            ShowCloseButton = showCloseButton;

            // Title comes from resources and is not taken from the product information.
            Title = Resources.AboutBoxDefaultTitle;
            // Closing reports true; the about box has no negative outcome.
            CloseCommand = new RelayCommand(() => RaiseCloseDialogRequested(true));
            AdditionalCommands = new ObservableCollection<UiCommandSource>();

            // A null argument falls back to design data in the designer and to entry assembly
            // details at run time.
            ProductInformation = productInformation ?? CreateDefaultProductInformation();

            // Loading the dictionary needs the resources assembly to be loadable; a failure here
            // throws from the constructor.
            var resources = new ResourceDictionary{
                Source = new Uri(@"/ThermoFisher.UXLibrary.Resources;component/DrawingDictionary.xaml", UriKind.RelativeOrAbsolute)
            };

            // Missing key or a non-image value leaves the logo null rather than failing.
            if (resources.Contains("UxTfsLogoStackedImage"))
            {
                // Written to the field directly, so no change notification is raised during
                // construction.
                _logoImageSource = resources["UxTfsLogoStackedImage"] as ImageSource;
            }

            // Buttons are added in fixed order: version information first, then the licence
            // agreement.
            if (versionInformationPresenter != null)
            {
                AdditionalCommands.Add(new UiCommandSource
                {
                    IsVisible = true,
                    Content = Resources.VersionInfoButtonText,
                    Command = new RelayCommand(versionInformationPresenter.PresentVersionInformation)
                });
            }

            if (eulaPresenter != null)
            {
                AdditionalCommands.Add(new UiCommandSource
                {
                    IsVisible = true,
                    Content = Resources.ShowEulaButtonText,
                    Command = new RelayCommand(() => eulaPresenter.PresentEula(true))
                });
            }
        }

        private static IProductInformation CreateDefaultProductInformation()
        {
            // The designer has no meaningful entry assembly, so sample values are supplied
            // instead.
            if (IsInDesignMode)
            {
                return new ProductInformation
                {
                    ReleaseType = ProductReleaseType.Preview,
                    Tagline = "Pity Tagline Here"
                };
            }

            return new ProductInformation();
        }

        /// <summary>
        /// Raises the indidate that the window can be closed.
        /// </summary>
        /// <param name="dialogResult">Indicates the user's responce to the dialog, if applicable.</param>
        protected void RaiseCloseDialogRequested(bool dialogResult)
        {
            // No subscriber means the request is silently dropped and the window stays open.
            if (CloseWindowRequested != null)
            {
                CloseWindowRequested(this, new CloseWindowRequestedEventArgs(dialogResult));
            }
        }
    }
}
