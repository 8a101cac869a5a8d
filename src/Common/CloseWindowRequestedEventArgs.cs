using System;

namespace ThermoFisher.UXLibrary.Common
{
    /// <summary>
    /// Arguments of <see cref="IWindowViewModel.CloseWindowRequested"/>.
    /// </summary>
    public class CloseWindowRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloseWindowRequestedEventArgs"/> class.
        /// </summary>
        /// <param name="dialogResult">The window's dialog result.</param>
        public CloseWindowRequestedEventArgs(bool dialogResult)
        {
            DialogResult = dialogResult;
        }

        /// <summary>
        /// Gets the window's dialog result.
        /// </summary>
        public bool DialogResult { get; private set; }
    }
}
