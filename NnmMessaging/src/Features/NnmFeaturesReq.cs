/*
 * A request with op code 124 and no body; only the base header is sent.
 */
namespace NnmMessaging.Features
{
    public class NnmFeaturesReq : MelderiaNetMsg
    {
        public const int OP_CODE = 124;

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
