using System.IO;
using NnmMessaging;
using Trident;

namespace NnmMessaging.auth
{
	/// <summary>
	/// Description of NnmNetworkManagerReturn.
	/// </summary>
	public class NnmNetworkManagerReturn : MelderiaNetMsg
	{
		public const int OP_CODE = 0x76;
		
		public byte[] filePackage;

		public override void Decode(Stream s) 
		{
			base.Decode(s);
			long  rxLen = ByteShift.GetUint32(s);
			if (rxLen > (long) Len - 4) {
				throw new InvalidDataException("File package length exceeds message length.");
			}
			filePackage = new byte[rxLen];
			int offset = 0;
			while (offset < filePackage.Length) {
				int n = s.Read(filePackage, offset, filePackage.Length - offset);
				if (n <= 0) {
					throw new EndOfStreamException("Stream ended before file package was complete.");
				}
				offset += n;
			}
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
