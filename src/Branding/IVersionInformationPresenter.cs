/*
 * Contract with one parameterless method that presents version information.
 */
namespace ThermoFisher.UXLibrary.Controls.Branding
{
    public interface IVersionInformationPresenter
    {
        void PresentVersionInformation();
    }
}
