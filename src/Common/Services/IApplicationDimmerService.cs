using System;

namespace ThermoFisher.UXLibrary.Common.Services
{
    /// <summary>
    /// Dims the application while a dialog is open; the application using the library supplies it.
    /// </summary>
    public interface IApplicationDimmerService
    {
        /// <summary>
        /// Dims the application until the returned object is disposed.
        /// </summary>
        IDisposable CreateDimmer();
    }
}
