namespace NetworkManagerServer
{
    /// <summary>
    /// Op codes of the real-time display messages a site sends to a client that watches it
    /// (NnmWatchRtd); each is the op code of its message class in NnmMessaging.rtd.
    /// </summary>
    public enum RtdOpCodes : ushort
    {
        NnmNewSessionRtd = NnmMessaging.rtd.NnmNewSessionRtd.OP_CODE,
        NnmEndSessionRtd = NnmMessaging.rtd.NnmEndSessionRtd.OP_CODE,
        NnmKeyupRtd = NnmMessaging.rtd.NnmKeyupRtd.OP_CODE,
        NnmUnkeyRtd = NnmMessaging.rtd.NnmUnkeyRtd.OP_CODE,
        NnmResourceAddedRtd = NnmMessaging.rtd.NnmResourceAddedRtd.OP_CODE,
        NnmResourceRemovedRtd = NnmMessaging.rtd.NnmResourceRemovedRtd.OP_CODE,
        NnmSessionStateChange = NnmMessaging.rtd.NnmSessionStateChange.OP_CODE,
        NnmInterferenceRtd = NnmMessaging.rtd.NnmInterferenceRtd.OP_CODE,
        NnmBsiTransmittingRtd = NnmMessaging.rtd.NnmBsiTransmitting.OP_CODE,
        NnmEmergencyDeclarer = NnmMessaging.rtd.NnmEmergencyDeclarer.OP_CODE,
        NnmUpdateSessionId = NnmMessaging.rtd.NnmUpdateSessionId.OP_CODE
    }
}
