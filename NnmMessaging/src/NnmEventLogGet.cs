/*
 * Body-less message identified only by opcode 0x90.
 */
using NnmMessaging;
using Trident;


namespace NnmMessaging
{
	public class NnmEventLogGet : MelderiaNetMsg
	{
		public const int OP_CODE = 0x90;

		override public int OpCode
		{
			get{return OP_CODE;}
		}
		public NnmEventLogGet()
		{
		}
	}
}
