using Trident;

namespace NnmMessaging
{
    /// <summary>
    /// Reuses the save layout under its own op code.
    /// </summary>
    public class NnmNetworkResp : NnmSaveNetwork
    {
        public const int OP_CODE = 49;

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
