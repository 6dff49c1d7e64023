/*
 * Debug report request with op code 3; its Encode writes only the base frame.
 */
using System.IO;

namespace NnmMessaging.MelderiaDebug
{
    public class NdmGetReport : MelderiaDebugMessage
    {
        public const int OP_CODE = 3;

        public override int OpCode => 3;

        public override void Encode(Stream s)
        {
            base.Encode(s);
        }
    }
}
