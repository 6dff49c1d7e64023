// Stand-in XRT 9000 site controller: the library's file transfer. NnmFileXferReq asks for a file
// by type and gets an NnmFileXferHdr (id, name, size); the client then asks for each 1024-byte
// block with NnmFileBlockReq (NnmFileBlockResp) and ends with NnmFileXferComplete. The files come
// from the Site methods marked [FileSource(type)], byte[] Name(), one per FileType.
using System;
using System.Collections.Generic;
using System.Reflection;
using NnmMessaging;
using NnmMessaging.FileXfer;

namespace XrtSite
{
    /// <summary>
    /// Marks a method of Site, byte[] Name(), as the source of the file that NnmFileXferReq asks
    /// for with this FileType; it returns the file as it is at the time of the request.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class FileSourceAttribute : Attribute
    {
        public int FileType;

        public FileSourceAttribute(int fileType)
        {
            FileType = fileType;
        }
    }

    public partial class Site
    {
        /// <summary>
        /// FileTransfer counts the blocks of a file in this size.
        /// </summary>
        public const int FILE_BLOCK_SIZE = 1024;

        /// <summary>
        /// The files being transferred, by file id, until the client completes the transfer.
        /// </summary>
        private Dictionary<string, byte[]> xferFiles = new Dictionary<string, byte[]>();

        [Handles(NnmFileXferReq.OP_CODE)]
        private void FileXferReq(Session s, Request r)
        {
            NnmFileXferReq req = r.Decode<NnmFileXferReq>();
            MethodInfo source = null;
            foreach (MethodInfo mi in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                FileSourceAttribute fs = (FileSourceAttribute)Attribute.GetCustomAttribute(mi, typeof(FileSourceAttribute));
                if (fs != null && fs.FileType == req.FileType)
                {
                    source = mi;
                }
            }
            if (source == null)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_FILE_MISSING);
                return;
            }
            // The site's files are for a logged-in client only
            if (s.User == null)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_ACCESS_DENIED);
                return;
            }
            byte[] file = (byte[])source.Invoke(this, null);
            NnmFileXferHdr hdr = new NnmFileXferHdr(new Tuuid(), source.Name, file.Length);
            xferFiles[FileKey(hdr.fileId)] = file;
            s.Reply(r, hdr);
        }

        [Handles(NnmFileBlockReq.OP_CODE)]
        private void FileBlockReq(Session s, Request r)
        {
            NnmFileBlockReq req = r.Decode<NnmFileBlockReq>();
            byte[] file;
            if (!xferFiles.TryGetValue(FileKey(req.FileId), out file) || req.BlockNo >= (ulong)((file.Length + FILE_BLOCK_SIZE - 1) / FILE_BLOCK_SIZE))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_FILE_MISSING);
                return;
            }
            int offset = (int)req.BlockNo * FILE_BLOCK_SIZE;
            NnmFileBlockResp resp = new NnmFileBlockResp();
            resp.FileID = req.FileId;
            resp.BlockNo = req.BlockNo;
            resp.BlockLen = Math.Min(FILE_BLOCK_SIZE, file.Length - offset);
            resp.Block = new byte[resp.BlockLen];
            Array.Copy(file, offset, resp.Block, 0, resp.BlockLen);
            s.Reply(r, resp);
        }

        /// <summary>
        /// The client waits for no answer here.
        /// </summary>
        [Handles(NnmFileXferComplete.OP_CODE)]
        private void FileXferComplete(Session s, Request r)
        {
            xferFiles.Remove(FileKey(r.Decode<NnmFileXferComplete>().fileId));
        }

        private static string FileKey(Tuuid fileId)
        {
            return BitConverter.ToString(fileId.val);
        }
    }
}
