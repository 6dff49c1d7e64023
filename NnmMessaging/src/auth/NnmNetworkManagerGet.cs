/*
 * Header-only request with no body, identified by op code 117.
 */
namespace NnmMessaging.auth
{
    public class NnmNetworkManagerGet : MelderiaNetMsg
    {
        public const int OP_CODE = 117;
        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
