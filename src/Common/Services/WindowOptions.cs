using System.Windows;

namespace ThermoFisher.UXLibrary.Common.Services
{
    /// <summary>
    /// How <see cref="IModalDialogService"/> shows a dialog's window.
    /// </summary>
    public class WindowOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowOptions"/> class: a bordered, closable
        /// window of fixed size, sized to its content.
        /// </summary>
        public WindowOptions()
        {
            WindowStyle = WindowStyle.SingleBorderWindow;
            IsUserClosable = true;
            InitialSize = Size.Empty;
        }

        /// <summary>
        /// Gets or sets the window's style.
        /// </summary>
        public WindowStyle WindowStyle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user may close the window from its title bar or with Alt+F4.
        /// </summary>
        public bool IsUserClosable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user may resize the window.
        /// </summary>
        public bool IsUserSizable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the window takes its minimum and maximum sizes from its content's.
        /// </summary>
        public bool IsConstrainedToContentMinMax { get; set; }

        /// <summary>
        /// Gets or sets the window's initial size; <see cref="Size.Empty"/> sizes the window to its content.
        /// </summary>
        public Size InitialSize { get; set; }
    }
}
