/*
 * Contract for presenting a license agreement, given a display-only flag and returning a boolean.
 */
namespace ThermoFisher.UXLibrary.Controls.Branding
{
    public interface IEulaPresenter
    {
        bool PresentEula(bool isDisplayOnly);
    }
}
