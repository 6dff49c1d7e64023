/*
 * Opcode 133 header that announces a file transfer: the id bytes, the file name and its size as a
 * 64-bit value.
 */
using System.IO;
using System.Text;

namespace  NnmMessaging.FileXfer
{
	public class NnmFileXferHdr : MelderiaNetMsg
	{
		public const int			OP_CODE=133;

		public Tuuid fileId;
		public string fileName;
		public ulong fileSize;

		public NnmFileXferHdr()
		{}

		public NnmFileXferHdr(Tuuid fileId, string fileName, long fileSize)
		{
			this.fileId = fileId;
			this.fileName = fileName;

			// The cast wraps a negative size, so -1 becomes 18446744073709551615.
			this.fileSize = (ulong)fileSize;
		}

		public override void Encode(Stream s)
		{
			// Counts the name's characters plus one byte of string overhead, and 8 for the size.
			Len = 1 + fileId.val.Length + fileName.Length + 8;
			base.Encode (s);
			s.Write(fileId.val, 0, fileId.val.Length);
			StringByteShift.PutString (fileName, s);
			Trident.ByteShift.PutUint64(this.fileSize, s);
		}

		public override void Decode(Stream s)
		{
			base.Decode (s);

			fileId = new Tuuid ();
			s.Read (fileId.val, 0, fileId.val.Length);

			fileName = StringByteShift.GetString (s);
			fileSize = Trident.ByteShift.GetUint64 (s);
		}

		public override int OpCode{get{return OP_CODE;}}
	}
}
