/*
 * Debug message with opcode 0x07 and no body; Encode writes only what the base class writes.
 */
using System.IO;

namespace NnmMessaging.MelderiaDebug
{
    public class NdmGetResources : MelderiaDebugMessage
    {
        public const int OP_CODE = 0x07;
        public NdmGetResources() : base() { }
        public override int OpCode { get { return OP_CODE; } }
        public override void Encode(Stream s) { base.Encode(s); }
    }
}
