/*
 * Opcode 121 message that adds no fields or encoding of its own.
 */
namespace NnmMessaging
{
	public class NnmSnmpReq : MelderiaNetMsg
	{
		public const int OP_CODE = 121;
		public override int			OpCode{get{return OP_CODE;}}
	}
}
