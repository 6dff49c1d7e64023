/*
 * Network message identified only by opcode 0x99, with no fields of its own.
 */
namespace NnmMessaging.auth
{
    public class NnmChallengeConnect: MelderiaNetMsg
    {
        public const int OP_CODE = 0x99;
        public override int OpCode { get { return OP_CODE; } }
    }
}
