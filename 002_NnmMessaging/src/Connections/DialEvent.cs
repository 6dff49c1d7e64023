using Dial.Tone;

namespace NnmMessaging.Connections
{
    /// <summary>
    /// Only Connect reports success; the other non-dialing states end the attempt.
    /// </summary>
    public enum DialEventStatus {Dialing, NoModem, Error, NoCarrier, Busy, Connect}
    public delegate void DialEventHandler(object sender, DialEventArgs args);
}
