// Stand-in site: the file transfer by which the site hands a file to the program
// (NnmFileXferReq -> NnmFileXferHdr, then NnmFileBlockReq -> NnmFileBlockResp per block, and
// NnmFileXferComplete), and the one by which it takes a file from the program (NnmFileXferReq ->
// NnmAck, the program's NnmFileXferHdr, then the site's NnmFileBlockReq -> NnmFileBlockResp per
// block, and its NnmFileXferComplete). Shared by every area that serves or takes a file: each
// registers its file type in FileSources or FileSinks from its [OnLoad] method.
using System;
using System.Collections.Generic;
using System.IO;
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

        /// <summary>
        /// NnmFileXferReq.FileType -> what takes a file the program sends (its name and contents).
        /// </summary>
        public readonly Dictionary<int, Action<string, byte[]>> FileSinks = new Dictionary<int, Action<string, byte[]>>();

        /// <summary>
        /// The sink each session's next NnmFileXferHdr goes to, and the files being received, by
        /// file id (Tuuid text).
        /// </summary>
        private readonly Dictionary<Session, Action<string, byte[]>> uploadSinks = new Dictionary<Session, Action<string, byte[]>>();
        private readonly Dictionary<string, FileUpload> fileUploads = new Dictionary<string, FileUpload>();

        private class FileUpload
        {
            public Action<string, byte[]> Sink;
            public string Name;
            public ulong Size;
            public ulong NextBlock;
            public MemoryStream Data = new MemoryStream();
        }

        [Handles(NnmFileXferReq.OP_CODE)]
        void FileXferReq(Session s, Request r)
        {
            NnmFileXferReq req = r.Decode<NnmFileXferReq>();
            Action<string, byte[]> sink;
            if (FileSinks.TryGetValue(req.FileType, out sink))
            {
                uploadSinks[s] = sink;
                s.Ack(r);
                return;
            }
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
        /// The program's end of a transfer, or its stop of one it sends; it waits for no answer.
        /// </summary>
        [Handles(NnmFileXferComplete.OP_CODE)]
        void FileXferComplete(Session s, Request r)
        {
            string fileId = r.Decode<NnmFileXferComplete>().fileId.ToString();
            fileTransfers.Remove(fileId);
            fileUploads.Remove(fileId);
        }

        [Handles(NnmFileXferHdr.OP_CODE)]
        void FileXferHdr(Session s, Request r)
        {
            NnmFileXferHdr hdr = r.Decode<NnmFileXferHdr>();
            FileUpload upload = new FileUpload();
            if (!uploadSinks.TryGetValue(s, out upload.Sink))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_FILE_ERROR);
                return;
            }
            uploadSinks.Remove(s);
            upload.Name = hdr.fileName;
            upload.Size = hdr.fileSize;
            fileUploads[hdr.fileId.ToString()] = upload;
            NextUploadBlock(s, hdr.fileId, upload);
        }

        [Handles(NnmFileBlockResp.OP_CODE)]
        void FileBlockResp(Session s, Request r)
        {
            NnmFileBlockResp block = r.Decode<NnmFileBlockResp>();
            FileUpload upload;
            if (fileUploads.TryGetValue(block.FileID.ToString(), out upload) && block.BlockNo == upload.NextBlock)
            {
                upload.Data.Write(block.Block, 0, block.BlockLen);
                upload.NextBlock++;
                NextUploadBlock(s, block.FileID, upload);
            }
        }

        /// <summary>
        /// Asks for the next block, or, with the whole file in, hands it on and ends the transfer.
        /// </summary>
        private void NextUploadBlock(Session s, Tuuid fileId, FileUpload upload)
        {
            if ((ulong)upload.Data.Length < upload.Size)
            {
                NnmFileBlockReq req = new NnmFileBlockReq();
                req.FileId = fileId;
                req.BlockNo = upload.NextBlock;
                s.Send(req);
                return;
            }
            fileUploads.Remove(fileId.ToString());
            upload.Sink(upload.Name, upload.Data.ToArray());
            NnmFileXferComplete done = new NnmFileXferComplete();
            done.fileId = fileId;
            s.Send(done);
        }
    }
}
