/*
 * Opcode 135 message carrying one file block: the file id bytes, a 64-bit block number, a 16-bit
 * block length and then that many block bytes.
 */
using System.IO;
using Trident;

namespace  NnmMessaging.FileXfer
{
	public class NnmFileBlockResp : MelderiaNetMsg
	{
		public const int			OP_CODE=135;

		public Tuuid FileID = new Tuuid ();
		public ulong BlockNo;
		public int BlockLen;
		public  byte [] Block;

		public override void Encode(Stream s)
		{
			// Adds the id bytes, 8 for the block number and 2 for the length field, so a 512-byte
			// block gives the id length plus 522.
			Len = FileID.val.Length + 8 + 2 + BlockLen;
			base.Encode (s);
			s.Write (FileID.val, 0, FileID.val.Length); 
			ByteShift.PutUint64 (BlockNo, s);
			ByteShift.PutUint16 (BlockLen, s);
			s.Write (Block, 0, BlockLen);
		}
		public override void Decode(Stream s)
		{
			base.Decode (s);

			FileID = new Tuuid ();
			s.Read (FileID.val, 0, FileID.val.Length);

			BlockNo = ByteShift.GetUint64 (s);
			BlockLen = ByteShift.GetUint16 (s);

			Block = new byte[BlockLen];
			s.Read (Block, 0, Block.Length);
		}
		public override int OpCode	{ get { return OP_CODE; } }
	}
}
