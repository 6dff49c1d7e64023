/*
 * Downloads one file over a MelderiaConnection block by block, into memory or a temporary file.
 * Start subscribes to the connection's messages and starts a worker thread. Its run loop requests
 * the lowest missing block not already outstanding, then waits on the blocksRequested monitor.
 * Replies arriving through con_NnmReceived are matched by file id and block number, appended to
 * the stream and marked in blockStatus, and the waiting loop is pulsed. A one-shot timer per
 * request drops requests that get no reply. When requests end, TransferComplete notifies the peer
 * and raises TransferCompleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NnmMessaging.Util;
using NnmMessaging.Connections;
using Trident;
using System.IO;


namespace NnmMessaging.FileXfer
{
    public delegate void FileTransferHandler();
    public class FileTransfer : IDisposable
    {

        /// <summary>
        /// With a single outstanding request, blocks arrive in ascending order, and the sequential
        /// writes in ProcessReturnedBlock rely on that.
        /// </summary>
        private const int MAX_BLOCKS_TO_REQUEST = 1;
        /// <summary>
        /// Milliseconds before an unanswered request is dropped; run waits half of this between
        /// checks.
        /// </summary>
        private const int BLOCK_TIMEOUT = 2000;
        /// <summary>
        /// The counter is pre-incremented and compared with greater-than, so the fourth consecutive
        /// timeout ends the transfer; any matching reply resets it.
        /// </summary>
        private const int MAX_TIMEOUTS_ALLOWED = 3;
        private const int BLOCK_SIZE = 1024;
        private const int MAX_ITERATIONS_BEFORE_SLEEP = 5000;

        public TempFile DownloadTempFile
        {
            get
            {
                return downloadTempFile;
            }
        }

        TempFile downloadTempFile = null;


        /// <summary>
        /// In memory mode this returns the transfer stream itself, which TransferComplete has
        /// rewound. In temp-file mode it reads the whole temp file into a new stream, after
        /// TransferComplete has closed the file.
        /// </summary>
        public MemoryStream GetFileAsMS()
        {
            MemoryStream ms = null;

            if (file is MemoryStream)
            {
                ms = file as MemoryStream;
            }
            else
            {
                ms = new MemoryStream(System.IO.File.ReadAllBytes(downloadTempFile.FilePath));
            }

            return ms;
        }

        public enum FILE_DEST_TYPES
        {
            MEMORY = 0,
            TEMP_FILE = 1
        }

        private Stream file;
        /// <summary>
        /// Set by TransferComplete: true only when every block was received.
        /// </summary>
        public bool TransferSuccessful = false;
        private MelderiaConnection con;

        private Tuuid fileId;
        private String fileName;
        private ulong fileSize;

        /// <summary>
        /// One flag per block, set when its data is written, guarded by locking the array itself.
        /// </summary>
        private bool[] blockStatus;

        private Thread t;
        private bool running;
        /// <summary>
        /// Block numbers sent but not yet answered or timed out; run waits on this object, and the
        /// handlers pulse it.
        /// </summary>
        private List<ulong> blocksRequested = new List<ulong>();
        private int numTimeouts = 0;
        private System.Threading.Timer timerBlockTimeout;

        public event FileTransferHandler TransferCompleted;
        public event FileTransferPacketHandler PacketReceived;
        FILE_DEST_TYPES destType;

        int interationCounter = 0;

        public FileTransfer(MelderiaConnection con, NnmFileXferHdr fileHeader)
        {
            SetupTransfer(con, fileHeader, FILE_DEST_TYPES.MEMORY);
        }

        public FileTransfer(MelderiaConnection con, NnmFileXferHdr fileHeader, FILE_DEST_TYPES destType)
        {
            SetupTransfer(con, fileHeader, destType);
        }

        private void SetupTransfer(MelderiaConnection con, NnmFileXferHdr fileHeader, FILE_DEST_TYPES destType)
        {
            this.destType = destType;
            this.con = con;

            this.fileId = fileHeader.fileId;
            this.fileName = fileHeader.fileName;
            this.fileSize = fileHeader.fileSize;


            if (destType == FILE_DEST_TYPES.MEMORY)
            {
                file = new System.IO.MemoryStream((int)fileSize);
            }
            else
            {
                downloadTempFile = new TempFile();
                file = new System.IO.FileStream(downloadTempFile.FilePath, System.IO.FileMode.Create);
            }

            // The block count is fileSize divided by BLOCK_SIZE, rounded up: 2500 bytes give 3
            // blocks. A zero size gives no blocks, so run finds nothing missing and completes at
            // once with TransferSuccessful true.
            this.blockStatus = new bool[(int)Math.Ceiling((double)fileSize / BLOCK_SIZE)];

            this.running = true;
            this.t = new Thread(new ThreadStart(this.run));
        }

        string getTempFileName()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// run, the reply handler and the timeout callback all call this while holding
        /// blocksRequested, so TransferCompleted handlers run under that lock. NnmFileXferComplete
        /// is sent whether or not every block arrived.
        /// </summary>
        private void TransferComplete()
        {
            if (file.CanWrite)
            {
                file.Position = 0;
            }
            

            NnmFileXferComplete finalMsg = new NnmFileXferComplete();
            finalMsg.fileId = fileId.Clone();

            con.Send(finalMsg);

            lock (blockStatus)
            {
                TransferSuccessful = true;

                foreach (bool b in blockStatus)
                    TransferSuccessful = TransferSuccessful && b;
            }

            if (file is System.IO.FileStream)
            {
                if (file.CanWrite)
                {
                    file.Flush();
                }

                file.Close();
                file.Dispose();
            }

            if (this.TransferCompleted != null)
            {
                TransferCompleted();
            }
           
        }

        private void con_NnmReceived(object sender, MelderiaNetMsg msg)
        {
            // Opcode 135 carries a block reply; all other messages are ignored.
            if (msg.OpCode == 135)
            {
                ProcessReturnedBlock((NnmFileBlockResp)msg);
            }
            
        }

        /// <summary>
        /// Drops replies for other files and for blocks no longer outstanding, such as a late reply
        /// after a timeout. The data goes at the stream's current position, not at an offset worked
        /// out from the block number.
        /// </summary>
        private void ProcessReturnedBlock(NnmFileBlockResp nnmFileBlockResp)
        {
            if (nnmFileBlockResp.FileID.Equals(fileId))
            {

                numTimeouts = 0;

               
                lock (blocksRequested)
                {
                    if (blocksRequested.Contains(nnmFileBlockResp.BlockNo))
                    {
                        blocksRequested.Remove(nnmFileBlockResp.BlockNo);

                        lock (blockStatus)
                            blockStatus[nnmFileBlockResp.BlockNo] = true;

                        if (file.CanWrite)
                        {
                            file.Write(nnmFileBlockResp.Block, 0, nnmFileBlockResp.BlockLen);
                        }
                        

                        // Once run has found nothing left to request, the last outstanding reply
                        // finishes the transfer. Otherwise progress is reported and run is woken
                        // to request the next block.
                        if (!running && blocksRequested.Count == 0)
                        {
                            running = false;
                            TransferComplete();

                        }
                        else
                        {
                            if (PacketReceived != null)
                            {
                                PacketReceived(nnmFileBlockResp.BlockLen, (int)fileSize);
                            }
                            Monitor.PulseAll(blocksRequested);
                        }

                    }
                }


            }
        }
            

        /// <summary>
        /// Each pass sends a request when fewer than MAX_BLOCKS_TO_REQUEST are outstanding, and
        /// otherwise waits up to 1000 ms for a pulse. With no block missing it stops; it completes
        /// at once when nothing is outstanding, and otherwise the last reply or timeout completes
        /// the transfer. After more than 5000 passes it sleeps 1 ms.
        /// </summary>
        private void run()
        {
            while (running)
            {
                lock (blocksRequested)
                {
                    if (blocksRequested.Count < MAX_BLOCKS_TO_REQUEST)
                    {
                        // if theres no missing blocks we should be in the process of requesting to end.
                        if (!RequestNextBlock())
                        {
                            running = false;
                            //if there are no outstanding blocks requested theres no need to wait
                            if (blocksRequested.Count == 0)
                            {
                                TransferComplete();
                            }
                        }

                    }
                    else
                    {
                        Monitor.Wait(blocksRequested, BLOCK_TIMEOUT/2);
                    }
                }

                if (interationCounter++ > MAX_ITERATIONS_BEFORE_SLEEP)
                {
                    interationCounter = 0;
                    Thread.Sleep(1);
                }
            }

           
            
        }

        /// <summary>
        /// Sends the request, records the block as outstanding and starts a one-shot timer that
        /// carries the block number; returns false when no block is missing.
        /// </summary>
        private bool RequestNextBlock()
        {
            bool ret = false;
            NnmFileBlockReq block = new NnmFileBlockReq();
            block.BlockNo = FindNextMissingBlockNo();

            if (block.BlockNo != ulong.MaxValue)
            {
                block.FileId = fileId.Clone();
                con.Send(block);

                lock (blocksRequested)
                    blocksRequested.Add(block.BlockNo);

                timerBlockTimeout = new System.Threading.Timer(BlockTimeout, block.BlockNo, BLOCK_TIMEOUT, System.Threading.Timeout.Infinite);

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Runs on a thread-pool thread. A block still outstanding is removed and run is woken, so
        /// FindNextMissingBlockNo returns it again and it is requested again. If its reply came
        /// first, this does nothing.
        /// </summary>
        private void BlockTimeout(object obj)
        {
            ulong blockNo = (ulong)obj;
            lock (blocksRequested)
            {
                if (blocksRequested.Contains(blockNo))
                {
                    blocksRequested.Remove(blockNo);
                    Monitor.PulseAll(blocksRequested);
                    if ((!running && blocksRequested.Count == 0) || (running && ++numTimeouts > MAX_TIMEOUTS_ALLOWED))
                    {
                        running = false;
                        TransferComplete();
                        
                    }
                }
            }
        }

        /// <summary>
        /// will return the block number of the next block required not in blocksRequested, if needed
        /// otherwise will return the first missing block.  Will return ulong.MaxValue if no missing block is found.
        /// </summary>
        private ulong FindNextMissingBlockNo()
        { 
            ulong blockNoReturned = ulong.MaxValue;
            lock (blockStatus)
            {
                for (ulong i = 0; i < (ulong)blockStatus.Length; i++)
                {
                    if (blockStatus[i] == false)
                    {
                        lock (blocksRequested)
                        {
                            if (!blocksRequested.Contains(i))
                            {
                                blockNoReturned = i;
                                break;
                            }
                        }
                    }
                }
            }
            return blockNoReturned;
        }

        /// <summary>
        /// Unsubscribes first so no further replies are processed, then disposes the latest timer
        /// and aborts the thread, ignoring any exception from the abort.
        /// </summary>
        public void Stop()
        {
            con.NnmReceived -= new NnmMessaging.Connections.NnmHandler(con_NnmReceived);
            running = false;
            if (timerBlockTimeout != null)
            {
                timerBlockTimeout.Dispose();
                Thread.MemoryBarrier();
            }
            try
            {
                t.Abort();
            }
            catch { }
        }

        /// <summary>
        /// Subscribes before starting the thread so the reply to the first request has a handler
        /// when it arrives.
        /// </summary>
        public void Start()
        {
            con.NnmReceived += new NnmMessaging.Connections.NnmHandler(con_NnmReceived);
            t.Start();
        }

        /// <summary>
        /// Closes only a temp-file stream and ignores errors; a memory stream is left for
        /// GetFileAsMS.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (file != null && file is System.IO.FileStream)
                {
                    file.Close();
                    file.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
