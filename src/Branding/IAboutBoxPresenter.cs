/*
 * Contract with one parameterless method that presents an about box.
 */
namespace ThermoFisher.UXLibrary.Controls.Branding
{
    public interface IAboutBoxPresenter
    {
        void PresentAboutBox();
    }
}
