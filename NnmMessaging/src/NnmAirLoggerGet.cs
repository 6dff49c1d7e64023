using Trident;

namespace NnmMessaging
{
    /// <summary>
    /// This message request the air messaging log
    /// </summary>
    public class NnmAirLoggerGet : MelderiaNetMsg
    {
        new public const int OP_CODE = 0x60;

        public NnmAirLoggerGet() : base() { }

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
