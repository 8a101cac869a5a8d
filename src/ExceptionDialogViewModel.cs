/*
 * Backs an error dialog for one exception: the user can switch between its message and full text,
 * copy or print a formatted report, and close with a continue or exit result. The constructor
 * stores the exception, unwrapping an AggregateException that holds a single inner exception, and
 * wires five relay commands to their handlers. Copy and print both ask the converter for a
 * FlowDocument built from the current exception. Copy places it on the clipboard as RTF and plain
 * text, and print sends it to a printer. Closing is left to whoever handles CloseWindowRequested,
 * which receives true for continue and false for exit.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ThermoFisher.UXLibrary.Common;
using ThermoFisher.UXLibrary.Common.Services;
using ThermoFisher.UXLibrary.Controls.Properties;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// View model for an application error dialog.
    /// </summary>
    public class ExceptionDialogViewModel : ViewModelBase, IWindowViewModel
    {
        #region "Fields"

        /// <summary>
        /// Builds the report for copy and print; never null after construction, since a default
        /// converter is created when none is passed.
        /// </summary>
        private readonly IExceptionToFlowDocumentConverter _exceptionToFlowDocumentConverter;
        /// <summary>
        /// May be null; the print path branches on it, and the same value, null or not, is handed
        /// to the message box service on print errors.
        /// </summary>
        private readonly IApplicationDimmerService _applicationDimmer;

        private string _title;
        private bool _isDetailsShown;
        private Exception _exception;
        private bool _isExitAllowed;
        private string _headerMessage;
        private string _footerMessage;

        #endregion // Fields

        #region "Events"

        /// <summary>Event raised to close the current window/dialog.</summary>
        public event EventHandler<CloseWindowRequestedEventArgs> CloseWindowRequested;

        #endregion // Events

        #region "Explicit interface members"

        /// <summary>
        /// Always true, so the window hosting this view model may be closed at any time.
        /// </summary>
        bool IWindowViewModel.IsCloseAllowed
        {
            get { return true; }
        }

        #endregion // Explicit interface members

        #region "Properties"

        /// <summary>Title for the error dialog.</summary>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value, "Title"); }
        }
        
        /// <summary>Header message</summary>
        public string HeaderMessage
        {
            get { return _headerMessage; }
            set { SetProperty(ref _headerMessage, value, "HeaderMessage"); }
        }

        /// <summary>Footer message</summary>
        public string FooterMessage
        {
            get { return _footerMessage; }
            set { SetProperty(ref _footerMessage, value, "FooterMessage"); }
        }

        /// <summary>Exception that is being displayed.</summary>
        public Exception Exception
        {
            get { return _exception; }
            set
            {
                // An AggregateException holding exactly one inner exception is replaced by that
                // inner one; with zero or several inner exceptions the aggregate itself is kept.
                var aggregateException = value as AggregateException;
                if ((aggregateException != null) && (aggregateException.InnerExceptions.Count == 1))
                {
                    value = aggregateException.InnerExceptions[0];
                }

                // ErrorText and ExceptionType derive from the stored exception, so their change is
                // announced only when SetProperty reports that the value changed.
                if (SetProperty(ref _exception, value, "Exception"))
                {
                    OnPropertyChanged("ErrorText");
                    OnPropertyChanged("ExceptionType");
                }
            }
        }

        /// <summary>Indicates whether details are currently shown (or not).</summary>
        public bool IsDetailsShown
        {
            get { return _isDetailsShown; }
            private set
            {
                // Switching details changes both the error text and the button label, so both
                // bindings are refreshed.
                if (SetProperty(ref _isDetailsShown, value, "IsDetailsShown"))
                {
                    OnPropertyChanged("ErrorText");
                    OnPropertyChanged("DetailsButtonText");
                }
            }
        }

        /// <summary>Indicates whether exit is permitted.</summary>
        public bool IsExitAllowed
        {
            get { return _isExitAllowed; }
            set { SetProperty(ref _isExitAllowed, value, "IsExitAllowed"); }
        }

        /// <summary>Text displayed on the show detail button.</summary>
        public string DetailsButtonText
        {
            get
            {
                return _isDetailsShown
                    ? Resources.HideDetailsButtonText
                    : Resources.ShowDetailsButtonText;
            }
        }

        /// <summary>Exception type.</summary>
        public Type ExceptionType
        {
            // Null only if the public setter later stored null, because the constructor rejects a
            // null exception.
            get { return (Exception != null) ? Exception.GetType() : null; }
        }

        /// <summary>Error text.</summary>
        public string ErrorText
        {
            get
            {
                // The constructor rejects null but the public setter does not, so this
                // empty-string branch covers that case.
                if (Exception == null)
                {
                    return string.Empty;
                }

                // Collapsed view shows only Message; details show ToString, which adds the type
                // name, inner exceptions and stack trace.
                return !_isDetailsShown
                    ? Exception.Message
                    : Exception.ToString();
            }
        }

        /// <summary>Gets the maximum width of the continue dialog.</summary>
        /// <remarks>
        /// The dialog is allowed to be 80% of the primary screen's width.
        /// </remarks>
        public double MaxWidth
        {
            // Recomputed on every read from the current primary screen and not rounded; a
            // 1920-pixel-wide screen gives 1536.
            get { return SystemParameters.PrimaryScreenWidth * 0.8; }
        }

        /// <summary>Gets the maximum height of the continue dialog.</summary>
        /// <remarks>
        /// The dialog is allowed to be 80% of the primary screen's height.
        /// </remarks>
        public double MaxHeight
        {
            get { return SystemParameters.PrimaryScreenHeight * 0.8; }
        }

        /// <summary>Command issued to continue (acknowledge) the error.</summary>
        public ICommand ContinueCommand { get; private set; }

        /// <summary>Command issued to exit the application entirely</summary>
        public ICommand ExitCommand { get; private set; }

        /// <summary>Command issued to print the error report.</summary>
        public ICommand PrintCommand { get; private set; }

        /// <summary>Copies the error report to the clipboard.</summary>
        public ICommand CopyToClipboardCommand { get; private set; }

        /// <summary>Toggles the switch between showing and hiding the details.</summary>
        public ICommand ToggleShowDetailsCommand { get; private set; }

        #endregion // Properties

        /// <summary>Copies the specified flow document to the clipboard.</summary>
        /// <param name="flowDocument">Flow document to copy.</param>
        private static void CopyFlowDocumentToClipboard(FlowDocument flowDocument)
        {
            // Spans the whole document, so the clipboard receives every section of the report.
            var textRange = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
            var dataObject = new DataObject();

            using (var rtfMemoryStream = new MemoryStream())
            {
                // Each format is saved into its own stream and decoded as UTF-8 text before it is
                // stored on the shared data object, so a paste target can choose rich or plain
                // text.
                textRange.Save(rtfMemoryStream, DataFormats.Rtf);
                dataObject.SetData(DataFormats.Rtf, Encoding.UTF8.GetString(rtfMemoryStream.ToArray()));
            }

            using (var textMemoryStream = new MemoryStream())
            {
                textRange.Save(textMemoryStream, DataFormats.Text);
                dataObject.SetData(DataFormats.Text, Encoding.UTF8.GetString(textMemoryStream.ToArray()));
            }

            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(dataObject, true);
        }

        /// <summary>Initializes a new instance of the <see cref="ExceptionDialogViewModel"/> class.</summary>
        public ExceptionDialogViewModel(Exception exception,
            IExceptionToFlowDocumentConverter exceptionToFlowDocumentConverter = null,
            IApplicationDimmerService applicationDimmer = null)
        {
            // Throws for a null exception, so a freshly built view model always has an error to
            // show.
            Requires.NotNull(exception, "exception");

            _exceptionToFlowDocumentConverter = exceptionToFlowDocumentConverter ?? new ExceptionToFlowDocumentConverter();
            _applicationDimmer = applicationDimmer;

            Title = Resources.ErrorDialogTitle;
            // Assigned through the setter, so the single-inner AggregateException unwrapping
            // applies here as well.
            Exception = exception;

            // Continue and exit differ only in the result carried by the close request: true for
            // continue, false for exit.
            ContinueCommand = new RelayCommand(() => RaiseCloseDialogRequested(true));
            ExitCommand = new RelayCommand(() => RaiseCloseDialogRequested(false));
            PrintCommand = new RelayCommand(PrintException);
            CopyToClipboardCommand = new RelayCommand(CopyToClipboard);
            // Flips the private setter, which in turn refreshes ErrorText and DetailsButtonText.
            ToggleShowDetailsCommand = new RelayCommand(() => IsDetailsShown = !IsDetailsShown);
        }

        private void CopyToClipboard()
        {
            // The public setter can leave the exception null; copying then does nothing.
            if (Exception == null)
            {
                return;
            }

            var flowDocument = _exceptionToFlowDocumentConverter.CreateFlowDocumentFromException(Exception);
            // An injected converter may return null, and then nothing is copied.
            if (flowDocument == null)
            {
                return;
            }

            CopyFlowDocumentToClipboard(flowDocument);
        }

        private void PrintException()
        {
            if (Exception == null)
            {
                return;
            }

            var flowDocument = _exceptionToFlowDocumentConverter.CreateFlowDocumentFromException(Exception);
            if (flowDocument == null)
            {
                return;
            }
            

            // Any failure while showing the dialog or printing is caught and shown in a message
            // box instead of escaping the command.
            try
            {
                var printDialog = new PrintDialog();

                // With no dimmer the dialog is shown directly; a cancelled or closed dialog, with
                // a false or null result, ends printing.
                if (_applicationDimmer == null)
                {
                    if (!printDialog.ShowDialog().GetValueOrDefault(false))
                    {
                        return;
                    }
                }
                else
                {
                    // The dimmer lives only while the print dialog is open and is disposed before
                    // printing starts, including on the early return.
                    using (_applicationDimmer.CreateDimmer())
                    {
                        if (!printDialog.ShowDialog().GetValueOrDefault(false))
                        {
                            return;
                        }
                    }
                }

                // The document is sized to the chosen printer's printable area; setting
                // ColumnWidth to the full width keeps the text in one column instead of several.
                flowDocument.PageHeight = printDialog.PrintableAreaHeight;
                flowDocument.PageWidth = printDialog.PrintableAreaWidth;
                flowDocument.ColumnWidth = printDialog.PrintableAreaWidth;
                // FlowDocument exposes its paginator only through IDocumentPaginatorSource, hence
                // the cast.
                var paginator = ((IDocumentPaginatorSource)flowDocument).DocumentPaginator;
                printDialog.PrintDocument(paginator, "Application Exception Report");
            }
            catch (Exception errorException)
            {
                // Uses the same dimmer, which may be null, for the error box.
                var box = new MessageBoxService(_applicationDimmer);
                box.Show("Error occurred while printing error report.\n Error: " + errorException.Message, "Printing Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>Raises the <see cref="CloseWindowRequested"/> event.</summary>
        /// <param name="dialogResult">Value of dialog result object passed to event-raise.</param>
        protected void RaiseCloseDialogRequested(bool dialogResult)
        {
            // Copying the delegate to a local means an unsubscribe between the check and the call
            // cannot leave it null.
            var handler = CloseWindowRequested;

            if (handler != null)
            {
                handler(this, new CloseWindowRequestedEventArgs(dialogResult));
            }
        }
    }
}
