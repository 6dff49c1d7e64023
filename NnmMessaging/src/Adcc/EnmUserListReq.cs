/*
 * Carries only the base message header, marked by its own op code.
 */
namespace NnmMessaging.Adcc
{
    public class EnmUserListReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0200;
        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
