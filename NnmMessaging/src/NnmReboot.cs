/*
 * Body-less message distinguished only by opcode 51; it relies entirely on the base class for
 * encoding.
 */
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Description of NnmReboot.
	/// </summary>
	public class NnmReboot : MelderiaNetMsg
	{
		public const int OP_CODE = 51;
		
		public NnmReboot()
		{
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
