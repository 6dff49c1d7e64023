/*
 * Body-less message identified only by opcode 185 (0xB9).
 */
using NnmMessaging;
using Trident;


namespace NnmMessaging
{
	public class NnmEventLogGetMulti : MelderiaNetMsg
	{
		public const int OP_CODE = 185; // 0xB9

		override public int OpCode
		{
			get{return OP_CODE;}
		}
		
		public NnmEventLogGetMulti()
		{
		}
	}
}
