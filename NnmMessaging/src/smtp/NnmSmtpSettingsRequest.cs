/*
 * Request for SMTP settings, op code 158, with an empty body, so Len is 0.
 */
namespace NnmMessaging.smtp
{
    public class NnmSmtpSettingsRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 158;

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public NnmSmtpSettingsRequest()
        {
            Len = 0;
        }
    }
}
