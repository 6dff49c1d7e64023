/*
 * Message, opcode 53, carrying a file name encoded as a one-byte length followed by its ASCII
 * bytes.
 */
using System.IO;
using System.Text;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Instructs d12 site to download and upgrade firmware.
	/// </summary>
	public class NnmFirmwareUpgrade : MelderiaNetMsg
	{
		public const int OP_CODE = 53;
		public string FileName = "";
		public NnmFirmwareUpgrade()
		{
		}
		
		public override void Encode(Stream s) 
		{
			// Len is the name length plus the length byte; for example, "fw.bin" gives 7.
			Len = FileName.Length + 1;
			base.Encode(s);
			s.WriteByte((byte) FileName.Length);

			byte [] buffer = System.Text.Encoding.ASCII.GetBytes(this.FileName);
			s.Write(buffer, 0, buffer.Length);
		}
		
		public override void Decode(Stream s) 
		{
			base.Decode(s);
			// The length byte sizes the buffer that is read back into FileName.
			int length = (int) s.ReadByte();
			byte [] buffer = new byte[length];
			s.Read(buffer, 0, length);			
			this.FileName = System.Text.Encoding.ASCII.GetString(buffer);
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
