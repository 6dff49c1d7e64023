/*
 * A request with op code 161 and no body; the constructor fixes the header length at zero, so only
 * the base header is sent.
 */
namespace NnmMessaging.AlertsAlarms
{
    public class NnmAlertNotificationsRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 161;

        public NnmAlertNotificationsRequest()
        {
            Len = 0;
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
