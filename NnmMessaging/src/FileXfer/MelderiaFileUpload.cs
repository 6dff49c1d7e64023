/*
 * Uploads one file to the remote side over a MelderiaConnection, reading the whole file into
 * memory first. SendFileHeader asks permission with a transfer request, then announces a temporary
 * ID, file name and size. After that, the remote side pulls the file with block requests, each
 * answered with the next block from the in-memory stream. A matching completion message ends the
 * transfer as successful. StopUpload, or 15 seconds with no block request, ends it as failed. Both
 * ways unsubscribe, dispose the stream and raise TransferComplete.
 */
using System;
using System.Collections.Generic;
using System.IO;

using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.Compression;
using System.Timers;


namespace NnmMessaging.FileXfer
{
    public class MelderiaFileUpload
    {
        public event BytesUploadedHandler BytesUploaded;
        public event TransferCompleteHandler TransferComplete;

        public string fileName = "";    //file Name
        /// <summary>
        /// Starts at ulong.MaxValue so that lastBlock + 1 wraps to 0 in unchecked arithmetic, and
        /// the first accepted request must be for block 0.
        /// </summary>
        public ulong lastBlock = 0xffffffffffffffff;    //block number last sent/recieved

        private bool TransferSuccessful;




        /// <summary>
        /// Reused for every read, so a block holds at most 1024 bytes. For a 2500-byte file, blocks
        /// 0, 1 and 2 carry 1024, 1024 and 452 bytes.
        /// </summary>
        public byte[] block = new byte[1024];    //contents of last block to be sent/received     
        private MelderiaConnection remoteHost;
        public Tuuid tmpId;
        public string origFilePath;
        public long fileSize;
        public int blockRead;
        private bool running;

        public MemoryStream fileStream;
        /// <summary>
        /// 15000 milliseconds without a block request stops the upload.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer(15000d);

        private int FileType;


        public MelderiaFileUpload(MelderiaConnection con, string origFilePath, byte[] fileArray, int fileType)
        {
            tmpId = new Tuuid();
            remoteHost = con;
            this.origFilePath = origFilePath;

            this.FileType = fileType;

            this.fileStream = new MemoryStream(fileArray);
            this.fileSize = this.fileStream.Length; //file length temporarily stored here                
           	                
            if (BytesUploaded != null)
            {
                BytesUploaded(0, this.fileSize);
            }

            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            // Subscribes at construction, but block requests are ignored until SendFileHeader sets
            // running.
            con.NnmReceived += new NnmHandler(con_NnmReceived);
        }


        public MelderiaFileUpload(MelderiaConnection con, string origFilePath, int fileType)
        {
            tmpId = new Tuuid();
            remoteHost = con;
            this.origFilePath = origFilePath;
            
            this.FileType = fileType;

            /*must open memory stream here instead of handlefilerequest to open stream before handling first xferreq */

            if (File.Exists(origFilePath))
            {
                // A missing file gives an empty stream and a fileSize of 0, so the header
                // announces an empty file and the first block is zero bytes long.
                FileStream origfile = new FileStream(origFilePath, FileMode.Open, FileAccess.Read);
                byte[] fileArray = new byte[origfile.Length];

                origfile.Read(fileArray, 0, fileArray.Length);
                origfile.Flush();
                origfile.Close();


                this.fileStream = new MemoryStream(fileArray);
                this.fileSize = this.fileStream.Length; //file length temporarily stored here                
            }
            else
            {
                this.fileStream = new MemoryStream();
            }

            if (BytesUploaded != null)
            {
                BytesUploaded(0, this.fileSize);
            }

            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            con.NnmReceived += new NnmHandler(con_NnmReceived);
        }




        void con_NnmReceived(object sender, MelderiaNetMsg msg)
        {
            if (msg.OpCode == 134)
            {
                HandleBlockRequest((NnmFileBlockReq)msg);
            }
            else if (msg.OpCode == 136)
            {

                // Only a completion carrying this upload's ID counts, so completions for other
                // uploads on the same connection are ignored.
                if (((NnmFileXferComplete)msg).fileId.Equals(tmpId))
                {
                    TransferSuccessful = true;
                    HandleFileComplete();
                }
            }

        }


        
        public bool SendFileHeader()
        {
            bool bResult = false;
            
            NnmFileXferReq fileXferReq = new NnmFileXferReq();
            fileXferReq.FileType = FileType;

            NnmTrans trans = new NnmTrans(remoteHost);
            MelderiaNetMsg msg = trans.SendWait(fileXferReq);
            if(msg != null)
            {
                // Any other reply, or none, returns false without sending the header or starting
                // the timer.
                if(msg.OpCode == 65534)
                {	//wait for acknowldege, don't proceed until received
                    fileName = Path.GetFileName(origFilePath);	//just to be safe
                    Console.WriteLine("fileName : " + fileName);

                    NnmFileXferHdr fileXferHdr = new NnmFileXferHdr(tmpId, fileName, fileSize);
                    remoteHost.Send(fileXferHdr);
                    timer.Start();
                    running = true;
                    bResult = true;
                }
            }

            return bResult;
        }		

        private void HandleFileComplete()
        {
            // Common end of every transfer. Afterwards no block request is answered and the timer
            // no longer fires. The outcome passed to listeners is the TransferSuccessful value the
            // caller set.
            running = false;
            remoteHost.NnmReceived -= new NnmHandler(con_NnmReceived);
            timer.Close();
            this.fileSize = 0;

            fileStream.Close();
            fileStream.Dispose();

            if (TransferComplete != null)
            {
                TransferComplete(this, TransferSuccessful);
            }
        }

        public void HandleBlockRequest(NnmFileBlockReq req)
        {
            // Requests are ignored before the header is sent, after completion, and for other file
            // IDs.
            if (running && req.FileId.Equals(tmpId))
            {

                NnmFileBlockResp resp = new NnmFileBlockResp();
                // Only the next block in sequence is read and sent. A repeated or skipped number
                // gets no reply, but the timeout is still reset.
                if (req.BlockNo == lastBlock + 1)
                {
                    lastBlock++;
                    blockRead = fileStream.Read(block, 0, block.Length);
                    resp.FileID = tmpId.Clone();
                    resp.BlockNo = lastBlock;
                    resp.BlockLen = blockRead;
                    resp.Block = new byte[blockRead];
                    Array.Copy(block, resp.Block, blockRead);
                    remoteHost.Send(resp);
                    if (BytesUploaded != null)
                    {
                        // Reports this block's byte count with the total, so listeners add up the
                        // counts. Past the end, Read returns 0 and an empty block is sent.
                        BytesUploaded(blockRead, this.fileSize);
                    }
                }
                BumpTimeout();
            }
        }

        private void BumpTimeout()
        {
            timer.Stop();
            timer.Start();
        }

        public void StopUpload()
        {
            // Tells the remote side that the upload with this ID is over, then finishes as failed.
            NnmFileXferComplete fileXferComp = new NnmFileXferComplete();
            fileXferComp.fileId = tmpId.Clone();
            remoteHost.Send(fileXferComp);
            TransferSuccessful = false;
            HandleFileComplete();
        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers raises this on a thread-pool thread 15 seconds after the header or the
            // last block request.
            StopUpload();
        }		
    }
}
