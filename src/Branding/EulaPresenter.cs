using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using ThermoFisher.UXLibrary.Common;
using ThermoFisher.UXLibrary.Common.Services;
using ThermoFisher.UXLibrary.Controls.Properties;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Object that controls the display of an eula.
    /// </summary>
    public class EulaPresenter : IEulaPresenter
    {
        private readonly IModalDialogService _modalDialogService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly Func<FlowDocument> _flowDocumentProvider;

        /// <summary>
        /// Default comes from resources and applies to every dialog unless changed before
        /// PresentEula.
        /// </summary>
        private string _title = Resources.EulaDialogTitle;

        /// <summary>
        /// Gets or sets the title of the eula window.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// The RTF text is encoded as UTF-8 before loading; a null string loads an empty stream
        /// instead of throwing here.
        /// </summary>
        private static FlowDocument CreateFlowDocumentFromRtf(string rtfString)
        {
            var flowDocument = new FlowDocument();
            var textRange
                = new TextRange(flowDocument.ContentStart,
                                flowDocument.ContentEnd);
            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(rtfString ?? String.Empty)))
            {
                textRange.Load(stream, DataFormats.Rtf);
            }

            return flowDocument;
        }

        /// <summary>
        /// Details the rich text format eula as a string.
        /// </summary>
        /// <param name="rtfString">The RTF string.</param>
        /// <param name="applicationDimmerService">The application dimmer service.</param>
        /// <returns>EulaPresenter.</returns>
        public static EulaPresenter CreateFromRtf(string rtfString,
            IApplicationDimmerService applicationDimmerService = null)
        {
            // The string is captured once, yet a new FlowDocument is built on each presentation,
            // so no document is shared between windows.
            return new EulaPresenter(() => CreateFlowDocumentFromRtf(rtfString), applicationDimmerService);
        }

        /// <summary>
        /// Details the rich text format eula as a string.
        /// </summary>
        /// <param name="rtfStringFunction">The rich text format string function.</param>
        /// <param name="applicationDimmerService">The application dimmer service.</param>
        /// <returns>EulaPresenter.</returns>
        public static EulaPresenter CreateFromRtf(Func<string> rtfStringFunction,
            IApplicationDimmerService applicationDimmerService = null)
        {
            // The function is called again each time the licence is shown, so its text may change
            // between presentations. A null function yields an empty document.
            return new EulaPresenter(() => CreateFlowDocumentFromRtf(rtfStringFunction == null
                                                                         ? null
                                                                         : rtfStringFunction()),
            applicationDimmerService);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EulaPresenter" /> class.
        /// </summary>
        /// <param name="flowDocumentProvider">The flow document provider.</param>
        /// <param name="modalDialogService">The modal dialog service.</param>
        /// <param name="messageBoxService">The message box service.</param>
        public EulaPresenter(Func<FlowDocument> flowDocumentProvider,
            IModalDialogService modalDialogService, IMessageBoxService messageBoxService)
        {
            Requires.NotNull(flowDocumentProvider, "flowDocumentProvider");
            _flowDocumentProvider = flowDocumentProvider;

            // Null services are replaced with defaults built without a dimmer service.
            _modalDialogService = modalDialogService ?? new ModalDialogService();
            _messageBoxService = messageBoxService ?? new MessageBoxService();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="EulaPresenter" /> class.
        /// </summary>
        /// <param name="flowDocumentProvider">The flow document provider.</param>
        /// <param name="applicationDimmerService">The dimmer service.</param>
        public EulaPresenter(Func<FlowDocument> flowDocumentProvider,
            IApplicationDimmerService applicationDimmerService = null)
        {
            Requires.NotNull(flowDocumentProvider, "flowDocumentProvider");
            _flowDocumentProvider = flowDocumentProvider;

            // Both default services share the optional dimmer; null is passed through to them
            // unchanged.
            _modalDialogService = new ModalDialogService(applicationDimmerService);
            _messageBoxService = new MessageBoxService(applicationDimmerService);
        }

        /// <summary>
        /// Presents the Eula.
        /// </summary>
        /// <param name="isDisplayOnly">if set to <c>true</c> the dialog is read-only, and simply requires an "ok".</param>
        /// <returns><c>true</c> if the user accepts the eula; otherwise, <c>false</c>.</returns>
        public bool PresentEula(bool isDisplayOnly)
        {
            // Document comes from the provider on every call, so a provider returning a shared
            // instance would be placed in more than one window.
            var viewModel = new EulaViewModel(_messageBoxService, isDisplayOnly)
                {
                    Document = _flowDocumentProvider(),
                    Title = _title
                };

            // When acceptance is required the user cannot close the window and must accept or
            // decline. For example, a 1920 by 1080 screen gives an initial size of 1536 by 864.
            var options = new WindowOptions
                {
                    IsUserClosable = isDisplayOnly,
                    IsUserSizable = true,
                    IsConstrainedToContentMinMax = true,
                    InitialSize = new Size(SystemParameters.PrimaryScreenWidth * 0.8,
                                           SystemParameters.PrimaryScreenHeight * 0.8)
                };

            var modalResult = _modalDialogService.ShowModalDialog(viewModel,
                                                                       options);
            // Closing without a result, such as an empty close, counts as not accepted.
            return modalResult.HasValue ? modalResult.Value : false;
        }
    }
}
