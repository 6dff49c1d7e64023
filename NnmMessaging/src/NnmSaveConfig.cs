/*
 * Message, opcode 9, carrying an encoded configuration prefixed by its 16-bit byte length.
 */
using System.IO;
using NnmMessaging;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Description of NnmSaveConfig.
	/// </summary>
	public class NnmSaveConfig : MelderiaNetMsg
	{
		public const int OP_CODE = 9;
		
		private int bodyLen;
		private byte [] config;
		
		public NnmSaveConfig(MelderiaConfig c)
		{
			// The configuration is encoded into memory so that its size is known before the header
			// is written.
			MemoryStream ms = new MemoryStream();
			c.Encode(ms);
			config = ms.ToArray();
			bodyLen = config.Length;
			// The two extra bytes in Len cover the length prefix; a 100-byte configuration gives a
			// Len of 102.
			Len = bodyLen + 2;
		}
		
		public NnmSaveConfig(byte [] c)
		{
			config = c;
			bodyLen = config.Length;
			Len = bodyLen + 2;
		}
		
		public override void Encode(Stream s) 
		{
			base.Encode(s);
			ByteShift.PutUint16(bodyLen, s);
			s.Write(config, 0, config.Length);
		}

		public NnmSaveConfig()
		{
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
