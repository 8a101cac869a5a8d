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

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Presentation model for <see cref="EulaView" />.
    /// </summary>
    public class EulaViewModel : ViewModelBase, IWindowViewModel
    {
        private readonly IMessageBoxService _messageBoxService;

        /// <summary>
        /// Replaced by EulaPresenter with its own Title on each presentation.
        /// </summary>
        private string _title = Resources.EulaDialogTitle;
        private FlowDocument _document;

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
            // Always true; closing is limited through the window options instead.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        /// <value>The document.</value>
        public FlowDocument Document
        {
            get { return _document; }
            set { SetProperty(ref _document, value, () => Document); }
        }

        /// <summary>
        /// Gets the accept command.
        /// </summary>
        /// <value>The accept command.</value>
        public ICommand AcceptCommand { get; private set; }

        /// <summary>
        /// Gets the decline command.
        /// </summary>
        /// <value>The decline command.</value>
        public ICommand DeclineCommand { get; private set; }

        /// <summary>
        /// Gets the print command.
        /// </summary>
        /// <value>The print command.</value>
        public ICommand PrintCommand { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EulaViewModel"/> class.
        /// </summary>
        /// <param name="messageBoxService">The message box service.</param>
        /// <param name="isDisplayOnly">Whether or not this is display only and will not require acceptance (no decline button).</param>
        public EulaViewModel(IMessageBoxService messageBoxService, bool isDisplayOnly)
        {
            Requires.NotNull(messageBoxService, "messageBoxService");
            _messageBoxService = messageBoxService;

            PrintCommand = new RelayCommand(Print);
            AcceptCommand = new RelayCommand(() => RaiseCloseDialogRequested(true));

            // DeclineCommand stays null in display-only mode, which leaves the decline button with
            // no command.
            if (!isDisplayOnly)
            {
                DeclineCommand = new RelayCommand(Decline);
            }
        }

        /// <summary>
        /// Handles the printing of the eula.
        /// </summary>
        private void Print()
        {
            // Page layout is saved because printing resizes the on-screen document; the finally
            // block restores it.
            var documentPadding = Document.PagePadding;
            var documentPageHeight = Document.PageHeight;
            var documentPageWidth = Document.PageWidth;
            var documentColumnWidth = Document.ColumnWidth;

            try
            {
                PrintDialog printDialog = new PrintDialog();

                // A cancelled or dismissed print dialog returns here, and the layout is still
                // restored.
                if (printDialog.ShowDialog() != true)
                {
                    return;
                }

                Document.PageHeight = printDialog.PrintableAreaHeight;
                Document.PageWidth = printDialog.PrintableAreaWidth;
                // 96 device-independent units equal one inch of margin on every side.
                Document.PagePadding = new Thickness(96);
                // One column as wide as the printable area stops the text from flowing into
                // several columns.
                Document.ColumnWidth = printDialog.PrintableAreaWidth;

                IDocumentPaginatorSource idpSource = Document;
                printDialog.PrintDocument(idpSource.DocumentPaginator, Resources.EulaDialogTitle);
            }
            catch (Exception ex)
            {
                // Any print failure is shown in an exception dialog rather than propagated to the
                // command.
                var exceptionViewModel = new ExceptionDialogViewModel(ex);

                var modalDialogService = new ModalDialogService();
                modalDialogService.ShowModalDialog(exceptionViewModel);
            }
            finally
            {
                Document.PagePadding = documentPadding;
                Document.PageHeight = documentPageHeight;
                Document.PageWidth = documentPageWidth;
                Document.ColumnWidth = documentColumnWidth;
            }
        }

        /// <summary>
        /// Handles the declination of the eula.
        /// </summary>
        private void Decline()
        {
            // Defaults to No, so pressing Enter keeps the licence window open.
            var response = _messageBoxService.Show(Resources.DeclineEulaWarningMessage,
                Resources.DeclineEulaWarningTitle,
                MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);

            if (response == MessageBoxResult.No)
            {
                return;
            }

            // False tells PresentEula the licence was declined.
            RaiseCloseDialogRequested(false);
        }

        /// <summary>
        /// Loads the eula from a Rich Text Format string.
        /// </summary>
        /// <param name="eulaText">The eula text.</param>
        public void LoadFromString(string eulaText)
        {
            var flowDocument = new FlowDocument();
            var textRange
                = new TextRange(flowDocument.ContentStart,
                                flowDocument.ContentEnd);

            // Null leaves the document empty.
            if (eulaText != null)
            {
                // Only text beginning with the RTF header is parsed as RTF; anything else is
                // inserted as plain text.
                if (eulaText.StartsWith(@"{\rtf1"))
                {
                    using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(eulaText)))
                    {
                        textRange.Load(stream, DataFormats.Rtf);
                    }
                }
                else
                {
                    textRange.Text = eulaText;
                }
            }

            Document = flowDocument;
        }

        /// <summary>
        /// Raises the indidate that the window can be closed.
        /// </summary>
        /// <param name="dialogResult">Indicates the user's responce to the dialog, if applicable.</param>
        private void RaiseCloseDialogRequested(bool dialogResult)
        {
            if (CloseWindowRequested != null)
            {
                CloseWindowRequested(this, new CloseWindowRequestedEventArgs(dialogResult));
            }
        }
    }
}
