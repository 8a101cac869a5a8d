using System.Windows.Controls;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Interaction logic for AboutBoxView.xaml
    /// </summary>
    public partial class AboutBoxView : UserControl
    {
        /// <summary>
        /// Bindings resolve against whatever DataContext the dialog service supplies, normally an
        /// AboutBoxViewModel.
        /// </summary>
        public AboutBoxView()
        {
            InitializeComponent();
        }
    }
}
