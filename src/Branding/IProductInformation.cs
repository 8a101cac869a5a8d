/*
 * Read-only contract for product identity and release details: a release type, nine string
 * properties and a build date that can be absent.
 */
using System;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    public interface IProductInformation
    {
        ProductReleaseType ReleaseType { get; }
        string ProductId { get; }
        string ProductName { get; }
        string CompanyName { get; }
        string Tagline { get; }
        string Title { get; }
        string Description { get; }
        string Copyright { get; }
        string Trademark { get; }
        string Version { get; }
        /// <summary>
        /// Nullable, so an implementation can report that no build date is known.
        /// </summary>
        DateTime? BuildDate { get; }
    }
}
