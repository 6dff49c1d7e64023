/*
 * Takes its body layout from NnmFailoverConfigResp and changes only the op code, to 173.
 */
using Trident;

namespace NnmMessaging.Failover
{
    public class NnmFailoverConfigSet : NnmFailoverConfigResp
    {
        new public const int OP_CODE = 173;

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        public NnmFailoverConfigSet()
            : base()
        {
        }

    }
}
