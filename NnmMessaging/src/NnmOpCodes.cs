using NnmMessaging.auth;

namespace NnmMessaging
{
    /// <summary>
    /// Op codes of the messages a client handles as they arrive, outside a transaction
    /// (keep-alive and the connection handshake); each is the op code of its message class.
    /// </summary>
    public static class NnmOpCodes
    {
        public const int NNM_OP_PING = NnmPing.OP_CODE;
        public const int NNM_OP_CHALLENGE_REQUEST = NnmChallengeRequest.OP_CODE;
        public const int NNM_OP_CHALLENGE_RESPONSE = NnmChallengeResponse.OP_CODE;
        public const int NNM_OP_ACCESS_RESPONSE = NnmAccessResponse.OP_CODE;
    }
}
