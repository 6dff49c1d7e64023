// Stand-in site: the file transfer by which the site hands a file to the program
// (NnmFileXferReq -> NnmFileXferHdr, then NnmFileBlockReq -> NnmFileBlockResp per block, and
// NnmFileXferComplete). Shared by every area that serves a file: each registers its file type in
// FileSources from its [OnLoad] method.
using System;
using System.Collections.Generic;
using NnmMessaging;
using NnmMessaging.FileXfer;

namespace XrtSite
{
    public partial class Site
    {
        /// <summary>
        /// The block size the library's FileTransfer counts its blocks in.
        /// </summary>
        private const int FILE_BLOCK_SIZE = 1024;

        /// <summary>
        /// NnmFileXferReq.FileType -> the file's contents, read when a transfer starts.
        /// </summary>
        public readonly Dictionary<int, Func<byte[]>> FileSources = new Dictionary<int, Func<byte[]>>();

        /// <summary>
        /// Files being transferred, by file id (Tuuid text).
        /// </summary>
        private readonly Dictionary<string, byte[]> fileTransfers = new Dictionary<string, byte[]>();

        [Handles(NnmFileXferReq.OP_CODE)]
        void FileXferReq(Session s, Request r)
        {
            NnmFileXferReq req = r.Decode<NnmFileXferReq>();
            Func<byte[]> source;
            if (!FileSources.TryGetValue(req.FileType, out source))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_FILE_MISSING);
                return;
            }
            byte[] data = source();
            Tuuid fileId = new Tuuid();
            fileTransfers[fileId.ToString()] = data;
            s.Reply(r, new NnmFileXferHdr(fileId, "file" + req.FileType, data.Length));
        }

        [Handles(NnmFileBlockReq.OP_CODE)]
        void FileBlockReq(Session s, Request r)
        {
            NnmFileBlockReq req = r.Decode<NnmFileBlockReq>();
            byte[] data;
            fileTransfers.TryGetValue(req.FileId.ToString(), out data);
            long start = (long)req.BlockNo * FILE_BLOCK_SIZE;
            if (data == null || start >= data.Length)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_FILE_ERROR);
                return;
            }
            NnmFileBlockResp resp = new NnmFileBlockResp();
            resp.FileID = req.FileId;
            resp.BlockNo = req.BlockNo;
            resp.BlockLen = (int)Math.Min(FILE_BLOCK_SIZE, data.Length - start);
            resp.Block = new byte[resp.BlockLen];
            Array.Copy(data, start, resp.Block, 0, resp.BlockLen);
            s.Reply(r, resp);
        }

        /// <summary>
        /// The program's end of a transfer; it waits for no answer.
        /// </summary>
        [Handles(NnmFileXferComplete.OP_CODE)]
        void FileXferComplete(Session s, Request r)
        {
            fileTransfers.Remove(r.Decode<NnmFileXferComplete>().fileId.ToString());
        }
    }
}
