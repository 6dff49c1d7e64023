/*
 * Opcode 84 message with no fields, so decoding runs through the base class alone.
 */
namespace NnmMessaging.rtd
{
	public class NnmWatchRtd:MelderiaNetMsg
	{
		public const int			OP_CODE=84;
		public override int			OpCode{get{return OP_CODE;}}
		public NnmWatchRtd()
		{
		}
	}
}
