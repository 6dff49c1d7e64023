/*
 * Announces a new session with its session id, type, source and target ids, state and priority,
 * written and read in the same order.
 */
using Trident;
using System.IO;

namespace NnmMessaging.rtd
{
    public class NnmNewSessionRtd : MelderiaRtdMsg
    {
        public const int OP_CODE = 0x3D;
        public Tuuid            SessionId = new Tuuid();
        public int              SessionType;
        public int              SourceId;
        public int              TargetId;
        public int              SessionState;
        public int              Priority;
	
		public NnmNewSessionRtd() { }
		
        public override void Encode (Stream os)
		{
			// The fixed fields after the id take 10 bytes (1 + 3 + 3 + 1 + 2), so a length of 26
			// leaves 16 bytes for the encoded session id.
			Len = 26;
			base.Encode (os);
			
			SessionId.Encode (os);
			// Type and state keep only their low 8 bits when cast to a byte.
			os.WriteByte ((byte)SessionType);
			ByteShift.PutUint24InBuf (SourceId, os);
			ByteShift.PutUint24InBuf (TargetId, os);
			os.WriteByte ((byte)SessionState);
			ByteShift.PutUint16 (Priority, os);
		}
		
		public override void Decode(Stream ios)
		{
			base.Decode(ios);
			
			SessionId.Decode(ios);
			SessionType = ios.ReadByte();
			SourceId = ByteShift.GetUint24FromBuf(ios);
			TargetId = ByteShift.GetUint24FromBuf(ios);
			SessionState = ios.ReadByte();
			Priority = ByteShift.GetUint16(ios);
		}
		
        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
