/*
 * Request for one block of a file, opcode 134, whose body is the file id bytes followed by a
 * 64-bit block number.
 */
#region Using directives
using System.IO;
using Trident;
#endregion

namespace NnmMessaging.FileXfer {
	/// <summary>
	/// Description of NnmFileBlockReq.
	/// </summary>
	public class NnmFileBlockReq : MelderiaNetMsg
	{
		public const int OP_CODE = 134;//0x86
		public Tuuid FileId = new Tuuid();
		public ulong BlockNo = 0;

		public NnmFileBlockReq() 
		{

		}
		
		public override void Encode(Stream s) 
		{
			// Len is computed before base.Encode so the header carries the id length plus eight
			// bytes for the block number.
			Len = FileId.val.Length + 8;
			base.Encode(s);
			s.Write(FileId.val, 0, FileId.val.Length);
			ByteShift.PutUint64(BlockNo, s);
		}
		
		public override void Decode(Stream s) 
		{
			base.Decode(s);
			FileId = new Tuuid();
			s.Read(FileId.val, 0, FileId.val.Length);
			BlockNo = ByteShift.GetUint64(s);
		}
				
		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
