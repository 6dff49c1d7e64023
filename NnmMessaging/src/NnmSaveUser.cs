/*
 * Message, opcode 4, carrying an encoded unit record as a 24-bit id, a 16-bit length and the
 * record bytes.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Description of NnmSaveUser.
	/// </summary>
	public class NnmSaveUser : MelderiaNetMsg
	{
		public const int OP_CODE = 4;
		
		private int userId;
		private int userLen;
		private byte [] user;
		
		public NnmSaveUser()
		{
		}
		
		public NnmSaveUser(MelderiaUnitRecord r)
		{
			MemoryStream ms = new MemoryStream();
			r.Encode(ms);
			user = ms.ToArray();
			userLen = user.Length;
			userId = r.Id;
		}
		
		public override void Encode(Stream s) 
		{
			// Len adds five for the id and length fields; a 40-byte record gives 45.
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
