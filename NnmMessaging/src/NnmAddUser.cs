/*
 * Message, opcode 0x8E, that carries a unit record. The record is encoded into memory at
 * construction, then sent as a 24-bit id, a 16-bit length and the raw bytes.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Description of NnmAddUser.
	/// </summary>
	public class NnmAddUser : MelderiaNetMsg
	{
		public const int OP_CODE = 0x8E;
		
		private int userId;
		private int userLen;
		private byte [] user;
		
		public NnmAddUser()
		{
		}
		
		public NnmAddUser(MelderiaUnitRecord r)
		{
			MemoryStream ms = new MemoryStream();
			r.Encode(ms);
			user = ms.ToArray();
			userLen = user.Length;
			userId = r.Id;
		}
		
		public override void Encode(Stream s) 
		{
			// The five extra bytes cover the 24-bit id and the 16-bit length.
			Len = user.Length + 5;
			base.Encode(s);
			ByteShift.PutUint24InBuf(userId, s);
			ByteShift.PutUint16(userLen, s);
			s.Write(user, 0, userLen);
		}
				
		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
