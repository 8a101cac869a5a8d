using System.Windows.Input;

namespace ThermoFisher.UXLibrary.Common
{
    /// <summary>
    /// A button to show: its content, its command and whether it is visible.
    /// </summary>
    public class UiCommandSource
    {
        /// <summary>
        /// Gets or sets a value indicating whether the button is shown.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets the button's content.
        /// </summary>
        public object Content { get; set; }

        /// <summary>
        /// Gets or sets the command the button runs.
        /// </summary>
        public ICommand Command { get; set; }
    }
}
