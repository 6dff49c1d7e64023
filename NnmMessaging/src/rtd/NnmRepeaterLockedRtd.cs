/*
 * A message with op code 175 whose one-byte body records a locked state. Encode sets Len to 1 and
 * writes 1 or 0 after the base header, and Decode treats any nonzero byte as locked.
 */
namespace NnmMessaging.rtd
{
    public class NnmRepeaterLockedRtd : MelderiaRtdMsg
    {
        public const int OP_CODE = 175;

        public bool isLocked;

        public NnmRepeaterLockedRtd()
        {
        }

        public override void Encode(System.IO.Stream os)
        {
            this.Len = 1;
            base.Encode(os);

            os.WriteByte((byte)(this.isLocked ? 1 : 0));
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);

            this.isLocked = (ios.ReadByte() == 0 ? false : true);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }

}
