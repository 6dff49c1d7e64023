using System;
using System.IO;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// This message is used to request a site's network configuration.
	/// The response message is NnmConfigReturn.  This is used to read
	/// the message off the wire and form an object.  The data response
	/// is only valid when the message read is a NnmConfigReturn and can
	/// then be used to construct the NnmConfigReturn based object.
	/// </summary>
	public class NnmGetConfig : MelderiaNetMsg
	{
		public const int			OP_CODE=16;
		public override int			OpCode{get{return OP_CODE;}}
		/// <summary>
		/// Defaults to 2, the number of body bytes. Encode sends this value both as the header
		/// length and as the body itself.
		/// </summary>
		public int					recLen=2; 

		public override void Encode(Stream s)
		{
			// Len is assigned before base.Encode so the header length matches the 2-byte body.
			Len = recLen;
			base.Encode (s);
			// This is written big-endian explicitly, so the field order does not depend on the
			// library default.
			ByteShift.PutUShortInBuff((UInt16)recLen, s, ProcType.BigEndian);
		}

		public override void Decode(Stream s)
		{
			base.Decode (s);
			recLen = ByteShift.GetUShortFromBuff(s, ProcType.BigEndian);
		}
	}
}
