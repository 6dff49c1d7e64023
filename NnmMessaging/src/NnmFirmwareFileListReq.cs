/*
 * Request with no body; it overrides only OpCode and leaves all encoding to the base class.
 */
namespace NnmMessaging
{
    public class NnmFirmwareFileListReq : MelderiaNetMsg
    {
        public const int OP_CODE = 54; //0x36

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
