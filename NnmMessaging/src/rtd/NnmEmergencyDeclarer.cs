/*
 * Names a source, a target and a session for an emergency. Encode writes two three-byte ids and
 * the session Tuuid after the base header, and Decode reads them back in the same order.
 */
using System.IO;
using Trident;

namespace NnmMessaging.rtd
{
    public class NnmEmergencyDeclarer : MelderiaRtdMsg
    {
        public const int OP_CODE = 151;

        public int SourceId;
        public int TargetId;

        public Tuuid SessionId = new Tuuid();

        public override void Encode(Stream os)
        {
            // 22 bytes: 3 for SourceId, 3 for TargetId and 16 for the session id.
            Len = 22;

            base.Encode(os);

            ByteShift.PutUint24InBuf(SourceId, os);
            ByteShift.PutUint24InBuf(TargetId, os);
            SessionId.Encode(os);
            
        }


        public override void Decode(Stream ios)
        {
            base.Decode(ios);

            SourceId = ByteShift.GetUint24FromBuf(ios);
            TargetId = ByteShift.GetUint24FromBuf(ios);
            SessionId.Decode(ios);
            
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
