/*
 * Contract holding a settable message text and message type, with a reset operation.
 */
namespace ThermoFisher.UXLibrary.Controls
{
    public interface IUXMessageCommunicator
    {
        string Message { get; set; }
        CommunicatorMessageType MessageType { get; set; }
        void Reset();
    }
}
