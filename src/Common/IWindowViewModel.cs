using System;

namespace ThermoFisher.UXLibrary.Common
{
    /// <summary>
    /// A view model shown in a window of its own.
    /// </summary>
    public interface IWindowViewModel
    {
        /// <summary>
        /// Gets the window's title.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets a value indicating whether the user may close the window.
        /// </summary>
        bool IsCloseAllowed { get; }

        /// <summary>
        /// Occurs when the view model asks for its window to close.
        /// </summary>
        event EventHandler<CloseWindowRequestedEventArgs> CloseWindowRequested;
    }
}
