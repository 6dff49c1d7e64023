/*
 * Request message, opcode 171, that sets Len to zero so that only the base header is sent.
 */
using Trident;

namespace NnmMessaging.Failover
{
	/// <summary>
	/// Description of NnmFailoverConfigReq.
	/// </summary>
	public class NnmFailoverConfigReq : MelderiaNetMsg
	{
		public const int OP_CODE = 171;		
		public NnmFailoverConfigReq()
		{
			Len = 0;
		}
		
		public override int OpCode{get{return OP_CODE;}}
	}
}
