/*
 * Request message with operation code 2 and no body fields; its constructor sets nothing, so the
 * code alone identifies it.
 */
using Trident;
using NnmMessaging;

namespace NnmMessaging
{
    public class NnmAtrArchiveFileListReq : MelderiaNetMsg
    {
        public const int OP_CODE = 2;

        public NnmAtrArchiveFileListReq()
        {

        }

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
