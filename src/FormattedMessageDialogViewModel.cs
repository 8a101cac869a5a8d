using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using ThermoFisher.UXLibrary.Controls.Properties;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>View-model for a modal dialog displaying a formatted message.</summary>
    public class FormattedMessageDialogViewModel : ModalDialogViewModelBase
    {
        #region "Fields"
        private CustomMessageDialogImage _image;
        private ImageSource _customImageSource;
        private string _formattedMessage;
        private double _maxWidth;
        private double _maxHeight;
        #endregion // Fields

        #region "Properties"

        public CustomMessageDialogImage Image
        {
            get { return _image; }
            set { SetProperty(ref _image, value, "Image"); }
        }

        public ImageSource CustomImageSource
        {
            get { return _customImageSource; }
            set { SetProperty(ref _customImageSource, value, "CustomImageSource"); }
        }

        public string FormattedMessage
        {
            get { return _formattedMessage; }
            set { SetProperty(ref _formattedMessage, value, "FormattedMessage"); }
        }

        /// <summary>Gets allowed dialog-results.</summary>
        public new ObservableCollection<ModalDialogResult> AllowedResults
        {
            get { return base.AllowedResults; }
        }

        /// <summary>Gets a <see cref="ModalDialogResult"/> object representing the result of the interaction.</summary>
        public new ModalDialogResult Result
        {
            get { return base.Result; }
            protected set { base.Result = value; }
        }

        /// <summary>Gets or sets the "default" dialog-result.</summary>
        /// <remarks>
        /// The default dialog-result is the one that would be selected by the user
        /// if they press the ENTER key: it is also the dialog-result assigned to the
        /// accept button (e.g. the OK or YES button) if no such button is in the set
        /// of allowed results.
        /// </remarks>
        public new ModalDialogResult DefaultResult
        {
            get { return base.DefaultResult; }
            set { base.DefaultResult = value; }
        }

        /// <summary>Gets or sets the "cancel" dialog-result.</summary>
        /// <remarks>
        /// The cancel dialog-result is the one that would be selected by the user
        /// if they press the ESCAPE key or close the dialog-box via the close button
        /// in the top-right of the window: it is also the dialog-result assigned to the
        /// deny button (e.g. the CANCEL or NO button) if no such button is in the set
        /// of allowed results.
        /// </remarks>
        public new ModalDialogResult CancelResult
        {
            get { return base.CancelResult; }
            set { base.CancelResult = value; }
        }

        public double MaxWidth
        {
            get { return _maxWidth; }
            set { SetProperty(ref _maxWidth, value, "MaxWidth"); }
        }

        public double MaxHeight
        {
            get { return _maxHeight; }
            set { SetProperty(ref _maxHeight, value, "MaxHeight"); }
        }

        #endregion // Properties

        public FormattedMessageDialogViewModel()
        {
            // Set first so the design-time view and the real dialogs both start limited to 80% of
            // the primary screen.
            InitializeMaximumDimensions();

            if (IsInDesignMode)
            {
                Title = "Your title here";
                FormattedMessage = "Your message goes here";

                // Design-time data lets the visual designer show a sample title, message and OK
                // button; at run time this constructor leaves buttons empty.
                AddDefaultButtons();
            }
        }

        /// <summary>Initializes a new instance of the <see cref="FormattedMessageDialogViewModel"/> class.</summary>
        /// <param name="title">Dialog title, displayed as window-title.</param>
        /// <param name="formattedMessage">Formatted message to display to the user.</param>
        /// <param name="allowedResults">Allowed dialog-results: if null, a single OK button is used.</param>
        public FormattedMessageDialogViewModel(string title, string formattedMessage, IEnumerable<ModalDialogResult> allowedResults = null)
        {
            Title = title;
            FormattedMessage = formattedMessage;

            InitializeMaximumDimensions();

            // Only null falls back to OK here; an empty sequence is passed on unchanged, unlike
            // the params overload.
            if (allowedResults == null)
            {
                AddDefaultButtons();
            }
            else
            {
                SetAllowedResults(allowedResults);
            }
        }

        /// <summary>Initializes a new instance of the <see cref="FormattedMessageDialogViewModel"/> class.</summary>
        /// <param name="title">Dialog title, displayed as window-title.</param>
        /// <param name="formattedMessage">Formatted message to display to the user.</param>
        /// <param name="allowedResults">Allowed dialog-results: if null or empty, a single OK button is used.</param>
        public FormattedMessageDialogViewModel(string title, string formattedMessage, params ModalDialogResult[] allowedResults)
        {
            Title = title;
            FormattedMessage = formattedMessage;

            InitializeMaximumDimensions();

            // With params, calling with no results gives an empty array rather than null, so both
            // cases fall back to a single OK button.
            if ((allowedResults == null) || (allowedResults.Length == 0))
            {
                AddDefaultButtons();
            }
            else
            {
                SetAllowedResults(allowedResults);
            }
        }

        /// <summary>Sets the allowed results to a single "OK" button.</summary>
        private void AddDefaultButtons()
        {
            SetAllowedResults(new[]
            {
                new ModalDialogResult(Resources.OKButtonText, true),
            });

            // The single OK button is both default and cancel, so Enter, Escape and the close
            // button all give the same result.
            DefaultResult = AllowedResults[0];
            CancelResult = AllowedResults[0];
        }

        /// <summary>Initializes the maximum window height and width.</summary>
        private void InitializeMaximumDimensions()
        {
            // Backing fields are set directly, so no change notification is raised during
            // construction; values are floored, for example 1366 × 0.8 = 1092.8 becomes 1092.
            _maxWidth = System.Math.Floor(SystemParameters.PrimaryScreenWidth * 0.8);
            _maxHeight = System.Math.Floor(SystemParameters.PrimaryScreenHeight * 0.8);
        }
    }
}
