/*
 * Response message, opcode 0x76, whose body is a 32-bit length followed by that many bytes of file
 * package.
 */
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
			// The declared length must fit in Len minus the four prefix bytes, or decoding throws.
			if (rxLen > (long) Len - 4) {
				throw new InvalidDataException("File package length exceeds message length.");
			}
			filePackage = new byte[rxLen];
			ByteShift.ReadFully(s, filePackage, filePackage.Length);
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
