/*
 * Opcode 98 reply carrying raw logger records, preceded by their byte count as a 64-bit value.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
	public class NnmAirLoggerReturn:MelderiaNetMsg
	{
		public const int	OP_CODE=98;

		public byte[] recs;

		public NnmAirLoggerReturn()
		{}

		public override int OpCode
		{
			get { return OP_CODE; }
		}

		public override void Decode(Stream s)
		{
			base.Decode (s);
			long recsLen = (long)ByteShift.GetUint64 (s);
			// A count above long.MaxValue turns negative in the cast and is rejected. So is any
			// count above int.MaxValue, or one that runs past the remaining bytes of a seekable
			// stream.
			if (recsLen < 0 || recsLen > int.MaxValue || (s.CanSeek && recsLen > s.Length - s.Position))
				throw new InvalidDataException("Air logger record length exceeds the message data.");
			recs = new byte[recsLen];
			ByteShift.ReadFully (s, recs, recs.Length);
		}
	}
}
