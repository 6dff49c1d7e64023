/*
 * Message, opcode 56, carrying a file name as one length byte followed by its ASCII bytes, with
 * matching Encode and Decode.
 */
using System.IO;
using System.Text;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Remove a file from site firmware (flash) partition
	/// </summary>
	public class NnmFirmwareRemove : MelderiaNetMsg
	{
		public const int OP_CODE = 56;
		public string FileName = "";
		
		public NnmFirmwareRemove()
		{
		}
		
		public override void Encode(Stream s) 
		{
			// Len counts the length byte plus one byte per character; the name must fit in 255
			// characters because its length is sent as a single byte.
			Len = FileName.Length + 1;
			base.Encode(s);
			s.WriteByte((byte) FileName.Length);
			byte [] buffer = System.Text.Encoding.ASCII.GetBytes(this.FileName);
			s.Write(buffer, 0, buffer.Length);
		}
		
		public override void Decode(Stream s) 
		{
			base.Decode(s);
			
			//decode string data written by site					
			int length = s.ReadByte();
			// Decode reads exactly as many bytes as the length byte gives.
			byte [] buffer = new byte[length];
			s.Read(buffer, 0, buffer.Length);			
			FileName = System.Text.Encoding.ASCII.GetString(buffer);
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
