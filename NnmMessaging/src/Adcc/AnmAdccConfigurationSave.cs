/*
 * Builds a network message, opcode 0x0205, whose whole body is an encoded configuration object
 * with no length prefix.
 */
using System.IO;
using NnmMessaging;
using Trident;

namespace NnmMessaging.Adcc
{
	/// <summary>
	/// Description of AnmAdccConfigurationSave.
	/// </summary>
	public class AnmAdccConfigurationSave : MelderiaNetMsg
	{
		public const int 	OP_CODE = 0x0205;

		private int bodyLen;
		private byte [] config;

		public AnmAdccConfigurationSave()
		{
		}

		public AnmAdccConfigurationSave(AdccConfiguration c)
		{
			// The configuration is encoded into memory first so that its byte count is known and
			// stored in Len before Encode writes the header.
			MemoryStream ms = new MemoryStream();
			c.Encode(ms);
			config = ms.ToArray();
			bodyLen = config.Length;
			Len = bodyLen;
		}
		
		public AnmAdccConfigurationSave(byte [] c)
		{
			config = c;
			bodyLen = config.Length;
			Len = bodyLen;
		}
		
		public override void Encode(Stream s) 
		{
			base.Encode(s);
			s.Write(config, 0, config.Length);
		}
		
		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}
