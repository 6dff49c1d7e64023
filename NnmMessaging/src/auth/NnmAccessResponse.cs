/*
 * Opcode 120 reply with one body byte, written as 1 when AuthorizedConnection is true and 0
 * otherwise.
 */
using System.IO;
using Trident;

namespace NnmMessaging.auth
{
	public class NnmAccessResponse : MelderiaNetMsg
	{
		public const int OP_CODE = 120;
		public bool AuthorizedConnection;

		public override int OpCode {
			get { return OP_CODE; }
		}

		public override void Encode(Stream s)
		{
			Len = 1;
			base.Encode(s);
			s.WriteByte((byte)((AuthorizedConnection) ? 1 : 0));
		}

		public override void Decode(Stream s)
		{
			base.Decode(s);
			// Only a 1 reads as true, so 2, or -1 at end of stream, reads as false.
			AuthorizedConnection = (s.ReadByte() == 1) ? true : false;
		}
	}
}
