using System.Windows.Controls;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Interaction logic for EulaView.xaml
    /// </summary>
    public partial class EulaView : UserControl
    {
        /// <summary>
        /// Bindings resolve against the EulaViewModel that the dialog service supplies as DataContext.
        /// </summary>
        public EulaView()
        {
            InitializeComponent();
        }
    }
}
