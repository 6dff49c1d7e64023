namespace NnmMessaging.FileXfer
{
    /// <summary>
    /// File types asked for with NnmFileXferReq.FileType. A file type carries the op code of the
    /// request that fetches the same data as messages (the air logger asks for 2, the event log
    /// for 144): the user database is the set that NnmGetUser (1) returns.
    /// </summary>
    public enum NetFileType
    {
        Users = NnmGetUser.OP_CODE
    }
}
