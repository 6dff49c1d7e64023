/*
 * Callback signatures for file transfer progress counted in bytes, and for a finished upload with
 * its success flag.
 */
namespace NnmMessaging.FileXfer
{
    public delegate void FileTransferPacketHandler(int bytesRecd, int fileLen);
    public delegate void BytesUploadedHandler(long bytesSent, long totalBytes);
    public delegate void TransferCompleteHandler(MelderiaFileUpload sender, bool TransferSuccessful);
}
