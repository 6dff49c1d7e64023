/*
 * Header-only message with opcode 0x92; encoding and decoding come from the base class.
 */
namespace NnmMessaging
{
	public class NnmEventLogInfo : MelderiaNetMsg
	{
        public const int OP_CODE = 0x92;
        public override int OpCode
        {
            get { return OP_CODE; }
        }
	}
}
