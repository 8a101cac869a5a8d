/*
 * Categories for a communicator message, with explicit values from zero through four.
 */
namespace ThermoFisher.UXLibrary.Controls
{
    public enum CommunicatorMessageType
    {
        General = 0,
        Information = 1,
        Warning = 2,
        Error = 3,
        Busy = 4,       
    }
}
