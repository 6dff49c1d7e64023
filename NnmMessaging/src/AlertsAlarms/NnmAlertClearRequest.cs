/*
 * Builds a one-byte clear request for a single alert index: the base header is written first, then
 * the index as the only body byte.
 */
using System.IO;
namespace NnmMessaging.AlertsAlarms
{
    public class NnmAlertClearRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 157;
        private int faultIndex;

        public NnmAlertClearRequest()
        {
            this.Len = 1;
        }
        public NnmAlertClearRequest(int faultIndex)
        {
            this.Len = 1;
            this.faultIndex = faultIndex;
        }
        public override void Encode(Stream s)
        {
            base.Encode(s);
            // Only the low 8 bits survive the cast, so index 300 goes out as 44.
            s.WriteByte((byte)faultIndex);
        }
        public override int OpCode
        {
            get { return OP_CODE; }
        }

}
}
