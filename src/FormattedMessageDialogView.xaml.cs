using System.Windows.Controls;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// Interaction logic for FormattedMessageDialogView.xaml
    /// </summary>
    public partial class FormattedMessageDialogView : UserControl
    {
        /// <summary>
        /// Bindings resolve against the FormattedMessageDialogViewModel that the dialog service supplies as
        /// DataContext. The view takes the focus when shown, so that Enter and Escape reach its key bindings.
        /// </summary>
        public FormattedMessageDialogView()
        {
            InitializeComponent();
            Loaded += (sender, e) => Focus();
        }
    }
}
