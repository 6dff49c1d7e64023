/*
 * Message, opcode 5, whose three-byte body is a unit record's id written as 24 bits.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
	public class NnmDeleteUser : MelderiaNetMsg
	{
		public const int OP_CODE = 5;
		
		public int userId;

		public NnmDeleteUser()
		{
		}
		
		public NnmDeleteUser (MelderiaUnitRecord r)
		{
			userId = r.Id;
		}
		
		public override void Encode(Stream s) 
		{
			Len = 3;
			base.Encode(s);
			ByteShift.PutUint24InBuf(userId, s);
		}
		
		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
		
	}
}
