/*
 * Reuses the user-list response body and coding under its own op code.
 */
namespace NnmMessaging.Adcc
{
    public class EchoUserListSave : EnmUserListResponse
    {
        public const int OP_CODE = 0x0202;
        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
