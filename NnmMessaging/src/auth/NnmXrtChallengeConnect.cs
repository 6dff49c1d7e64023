/*
 * Body-less message identified only by opcode 0xAE.
 */
using Trident;

namespace NnmMessaging.auth
{
	public class NnmXrtChallengeConnect : MelderiaNetMsg
	{
		public const int OP_CODE = 0xAE;

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}

		public NnmXrtChallengeConnect()
		{
		}
	}
}
