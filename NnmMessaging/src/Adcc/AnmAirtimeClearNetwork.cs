/*
 * Message type with opcode 0x206 that adds no fields to MelderiaNetMsg.
 */
namespace NnmMessaging.Adcc
{
    public class AnmAirtimeClearNetwork : MelderiaNetMsg
    {
        public const int OP_CODE = 0x206;

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
