/*
 * Message, opcode 0x8D, whose three-byte body is a unit record's id written as 24 bits.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Description of NnmRemoveGroup.
	/// </summary>
	public class NnmRemoveGroup : MelderiaNetMsg
	{
		public const int OP_CODE = 0x8D;
		
		public int groupId; 
		
		public NnmRemoveGroup()
		{
		}
		
		public NnmRemoveGroup (MelderiaUnitRecord r)
		{
			// Only the record's id is kept, and the rest of the record is never sent.
			groupId = r.Id;
		}
		
		public override void Encode(Stream s) 
		{
			Len = 3;
			base.Encode(s);
			ByteShift.PutUint24InBuf(groupId, s);
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
