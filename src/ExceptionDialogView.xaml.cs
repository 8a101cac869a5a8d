using System.Windows.Controls;

namespace ThermoFisher.UXLibrary.Controls
{
    /// <summary>
    /// Interaction logic for ExceptionDialogView.xaml
    /// </summary>
    public partial class ExceptionDialogView : UserControl
    {
        /// <summary>
        /// Bindings resolve against the ExceptionDialogViewModel that the dialog service supplies as DataContext.
        /// </summary>
        public ExceptionDialogView()
        {
            InitializeComponent();
        }
    }
}
