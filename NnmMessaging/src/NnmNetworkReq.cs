/*
 * Opcode 50 request whose body is a single zero byte, declared by setting Len to 1.
 */
using System.IO;

namespace NnmMessaging
{
	public class NnmNetworkReq : MelderiaNetMsg
	{
		public const int OP_CODE = 50;
		public override void Encode(Stream s)
		{
			Len = 1;
			base.Encode (s);
			s.WriteByte ((byte)0);
		}

		public override int OpCode	{ get { return OP_CODE; } }
	}
}
