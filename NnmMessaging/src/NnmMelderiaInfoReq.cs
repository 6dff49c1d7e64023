/*
 * Header-only request, identified by its own op code.
 */
namespace NnmMessaging
{
    public class NnmMelderiaInfoReq : MelderiaNetMsg
    {
        public const int OP_CODE = 0x42;
        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
