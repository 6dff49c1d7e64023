/*
 * Body-less message with opcode 0x61; it adds nothing to the base message except its opcode.
 */
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Description of NnmAirLoggerClear.
	/// </summary>
	public class NnmAirLoggerClear : MelderiaNetMsg
	{
		public const int OP_CODE = 0x61;

		public NnmAirLoggerClear()
		{
		}

		public override int OpCode
		{
			get{return OP_CODE;}
		}
	}
}
