using Trident;

namespace NnmMessaging
{
    /// <summary>
    /// Reuses the save layout; only the constant differs, and OpCode still reports the inherited
    /// value.
    /// </summary>
    public class NnmNetworkResp : NnmSaveNetwork
    {
        public const int OP_CODE = 49;
    }
}
