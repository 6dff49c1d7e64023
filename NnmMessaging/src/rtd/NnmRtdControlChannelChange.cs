namespace NnmMessaging.rtd
{
    /// <summary>
    /// Real-time message telling that the control channel moved; the repeater and slot that now
    /// carry it are the common RTD fields.
    /// </summary>
    public class NnmRtdControlChannelChange : MelderiaRtdMsg
    {
        public const int OP_CODE = 176;

        public NnmRtdControlChannelChange()
        {
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
