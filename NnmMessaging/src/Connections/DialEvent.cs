/*
 * Dial outcome passed to subscribers: a status value plus the raw text received from the modem.
 */
namespace NnmMessaging.Connections
{
    public enum DialEventStatus {Empty, Dialing, NoModem, Error, NoCarrier, Busy, Connect}
    public delegate void DialEventHandler(object sender, DialEventArgs args);

    public class DialEventArgs : System.EventArgs
    {
        public DialEventStatus Status;
        public string FromModem;
    }
}
