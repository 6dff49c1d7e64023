using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Net.Sockets;

using NnmMessaging;
using NnmMessaging.Connections;

namespace NnmMessaging.Connections
{
    /** 
     * @class MelderiaSocketConnection
     * @brief  NnmMessaging socket connection implementation.
     */
    public class MelderiaSocketConnection : MelderiaConnection
    {

        /// <summary>
        /// One per instance, so two connections attempting Connect at the same time each wait for
        /// their own callback.
        /// </summary>
        ManualResetEvent connectDone = new ManualResetEvent(false);								/**< connection done  */

        public int port = 4445;							/**< the port number (default is 4445) */
        public IPAddress address;						/**< the IP address */
        public Socket sock;								/**< the socket */

        /// <summary>
        /// Volatile because it is written by the connect callback and Disconnect and read by both
        /// worker threads without a lock.
        /// </summary>
        private volatile bool running;
        private Thread workerThread;                    /**< the worker thread. This thread polls the socket for data so sending can happen independent of being polled by the server */
        private Queue<MelderiaNetMsg> sendMsgs;              /**< the outgoing messages waiting to be sent */
        private Thread sendWorkerThread;                /**< the send Worker Thread, which sends out any sendMsgs */
        /// <summary>
        /// Written by CancelMsg on the caller's thread and read by the send thread; only a message
        /// currently being sent in chunks can be stopped.
        /// </summary>
        private MelderiaNetMsg msgToCancel;                  /**< used to cancel sending any messages in the queue */
        private bool IsConnectionSuccessful;            /**< indicates whether connection is succesful or not */

        /** 
         * Constructor for the MelderiaSocketConnection object
         */
        public MelderiaSocketConnection()
            : base()
        {
            sendMsgs = new Queue<MelderiaNetMsg>();
        }

        public MelderiaSocketConnection(NetMsgFactory msgFac)
            : base(msgFac)
        {
            sendMsgs = new Queue<MelderiaNetMsg>();
        }


        /** 
         * Override of the Connection Name Function 
         * 
         * @returns the connection name. In this case, it is the IP address. 
         */
        public override string ConnectionName()
        {
            return address.ToString();
        }

        //---------------------------------------------------------------------------------------------
        /**
         * @brief Disconnection override
         * 
         * @returns true if successful, false if not
         * 
         * Close the socket and set the open flag to false.  this should cause the read thread to exit
         * after turning the messages it has read into MelderiaNetMsgs.
         */
        public override bool Disconnect()
        {
            if( sock != null )
            {
                running = false;
                sock.Close();

                Disconnected();
            }
            return true;
        }

        //---------------------------------------------------------------------------------------------
        /**
         * @brief Connection Override
         * 
         * @returns true if the connection was successful, false if not.
         * 
         * This Connect function overrides the NnmMessaging connect function and is called to establish a connection.
         * The connectArgs object is cast to a MelderiaSocketConnectionArgs class and the host and port number
         * are extracted from it.  The host can be a name or IP address.  Once the socket is connected the read 
         * thread is started, as well as the worker threads for socket polling and sending messages.
         */
        public override bool Connect(MelderiaConnectionArgs connectArgs)
        {
			bool retValue = false;
            this.SetupTimer(connectArgs.TimeoutIntervalMs);
			
            MelderiaSocketConnectionArgs nnmConnectArgs = connectArgs as MelderiaSocketConnectionArgs;
            if( nnmConnectArgs != null )
            {
                /*
                 * Find the ipaddress for host
                 */
                IPAddress[] ipAddresses = Dns.GetHostAddresses(nnmConnectArgs.Host);
                // Only the first IPv4 address is used, because the socket below is created for
                // InterNetwork; an IPv6-only host ends with "Host not found."
                if (ipAddresses != null)
                {
                    for (int i = 0; i < ipAddresses.Length; i++)
                    {
                        if (ipAddresses[i].AddressFamily == AddressFamily.InterNetwork)
                        {
                            this.address = ipAddresses[i];
                            break;
                        }
                    }
                }

                // The check relies on address still being null, so a previous successful connect
                // on this instance would bypass it.
                if (this.address == null)
                {
                    throw new Exception("Host not found.");
                }

                this.port = nnmConnectArgs.Port;

                sock = new Socket(
                    AddressFamily.InterNetwork,
                    SocketType.Stream,
                    ProtocolType.Tcp);

                try
                {
                    connectDone.Reset();

                    Console.WriteLine("Establishing Connection to {0}", address);
                    sock.BeginConnect(address, port, new AsyncCallback(this.CallBackMethod), sock);
                    // Blocks with no timeout until CallBackMethod signals, which its finally block
                    // does on both success and failure.
                    connectDone.WaitOne();

                    Console.WriteLine("Connection established");
                }
                catch (SocketException socEx)
                {
                    Console.WriteLine("socEx : " + socEx.ToString());
                }
            }
            else
            {
                throw new Exception("Incorrect connection args for MelderiaSocketConnection");
            }

            // Both flags are set in the callback before connectDone is signalled, so they are
            // settled here after WaitOne returns.
            if (running == true && IsConnectionSuccessful == true)
                retValue = true;

            return retValue;
        }

        private void CallBackMethod(IAsyncResult asyncresult)
        {
            try
            {
                Socket newsock = (Socket)asyncresult.AsyncState;
                newsock.EndConnect(asyncresult);

                if (newsock.Connected == true)
                {
                    // The reader's Receive must block; Mono may still have the socket in the
                    // non-blocking mode of its asynchronous connect here.
                    newsock.Blocking = true;
                    IsConnectionSuccessful = true;
                    // running must be true before the threads start, otherwise both worker loops
                    // exit at once.
                    running = true;

                    // Start reading and writing threads; new ones for each connect, since a Thread
                    // can be started only once.
                    workerThread = new Thread(SocketReader);
                    sendWorkerThread = new Thread(SendMsgs);
                    workerThread.Start();
                    sendWorkerThread.Start();
                }
            }
            catch (Exception)
            {
                IsConnectionSuccessful = false;
            }
            finally //we make sure the waiting thread is signalled no matter what
            {
                // Without this Set the thread waiting in Connect would block forever when
                // EndConnect throws.
                connectDone.Set();          // Signal that the connection attempt is complete 
            }
        }

        //---------------------------------------------------------------------------------------------
        /**
         * @brief Send a message to the server
         * 
         * @param msg the message to be sent
         * 
         * This function places a NnmNetMsg message onto a queue, under protection of a lock. The sendMsgsThread 
         * will pull the message off the queue and send it.
         */
        public override void Send(MelderiaNetMsg msg)
        {
            lock (this.sendMsgs)
            {
                sendMsgs.Enqueue(msg);
                // Wakes the send thread early; otherwise it would notice the message only after
                // its 1000 ms wait ran out.
                Monitor.PulseAll(this.sendMsgs);
            }
        }


        //---------------------------------------------------------------------------------------------
        /**
         * @brief  Send a message to the server.  (worker thread)
         */
        private void SendMsgs()
        {
            // Checked each second at most, so the thread stops within about one wait period after
            // running is cleared, or after a later Connect has made a new socket.
            Socket s = sock;
            while (running == true && s == sock)
            {
                MelderiaNetMsg msg = null;

                lock (this.sendMsgs)
                {
                    if (sendMsgs.Count == 0)
                    {
                        // Wait releases the lock while waiting, and Count is checked again
                        // afterwards because the wait can return on timeout with the queue still
                        // empty.
                        Monitor.Wait(this.sendMsgs, 1000); //wait up to 1000ms for data to appear
                    }

                    if (sendMsgs.Count > 0)
                    {
                        msg = sendMsgs.Dequeue();
                    }
                }

                if (msg != null)
                {
                    try
                    {
                        MemoryStream outMs = this.msgFac.PrepMelderiaNetMsg(msg);
                        // Messages of up to 1024 bytes go out in one call and cannot be cancelled;
                        // longer ones are sent in 1024-byte chunks, so a 2500-byte message goes
                        // out as 1024, 1024 and 452 bytes.
                        if (outMs.Length <= 1024)
                        {
                            byte[] sendData = outMs.ToArray();
                            this.sock.Send(sendData);
                        }
                        else
                        {
                            byte[] buf = new byte[1024];

                            int n = 0;
                            outMs.Position = 0;
                            while ((n = outMs.Read(buf, 0, buf.Length)) != 0)
                            {
                                // Checked before every chunk, so a cancelled message may already
                                // have been partly sent and the peer receives a truncated message.
                                // BytesSent is reported only for chunked messages.
                                if (msgToCancel != null && msg == msgToCancel)
                                {
                                    msgToCancel = null;
                                    break;
                                }
                                this.sock.Send(buf, 0, n, SocketFlags.None);
                                BytesSent(n);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Send failures are logged and the loop goes on with the next queued
                        // message; the connection is not closed here.
                        Console.WriteLine(ex.ToString());
                    }
                }
            }
        }

        /**
         * @brief Cancel any outstanding sending of large messages
         * 
         * @param msg the message to be cancelled
         * 
         * This function marks a queued message to be cancelled while the send loop is sending
         * large messages.  The cancelled message will stop sending, but the beginning portion of a message may 
         * have been sent already.
         */
        public override void CancelMsg(MelderiaNetMsg msg)
        {
            msgToCancel = msg;
        }

        //---------------------------------------------------------------------------------------------
        /**
         * @brief Send a raw manual buffer to the server
         * 
         * This Send function is for test purposes and not for the standard protocol messages.  It
         * sends a buffer of data of some number of valid bytes.
         *
         * @param msg the raw data to be sent
         * @param start index into the array that starts the data to be send
         * @param len the number of valid bytes to be sent.
         */
        public override void Send(byte[] msg, int start, int len)
        {
            try
            {
                // Copies len bytes starting at start; a range past the end of msg throws inside
                // the try and is only logged.
                byte[] b1 = new byte[len];

                for (int i = 0; i < len; i++)
                {
                    b1[i] = msg[start + i];
                }

                sock.Send(b1);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        //---------------------------------------------------------------------------------------------
        /**
         * @brief Prompt thread that waits for bytes to be delivered from the server
         *
         * The thread is started in the Connect function.  This function runs in an infinite loop
         * until the running flag is set to false, indicating the connection has been disconnected.
         */
        private void SocketReader()
        {
            // A single Receive returns at most 16384 bytes; msgFac.Read is given each partial
            // read, so messages split across reads are left for msgFac to reassemble.
            byte[] buf = new byte[16384];
            int numBytesRead = 0;
            // The socket of this connect: once a later Connect has made a new one, this thread
            // stops and leaves the new socket and running alone.
            Socket s = sock;

            while (running == true && s == sock)
            {
                try
                {
                    numBytesRead = s.Receive(buf);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());

                    numBytesRead = 0;
                    // Disconnect clears running, so the loop ends after this pass.
                    if (s == sock)
                        Disconnect();
                }

                // If data is read, fill it into buffer
                if (numBytesRead > 0)
                {
                    if (msgFac.Read(buf, 0, numBytesRead))
                    {
                        // The lock is held while handlers run, so code that locks readMsgs from
                        // another thread waits until dispatch finishes.
                        lock (this.msgFac.readMsgs)
                        {
                            while (this.msgFac.readMsgs.Count > 0)
                            { 
                                if (CheckForMsgHandler() == false)
                                {
                                    // Messages remain queued when no handler is present and are
                                    // dispatched after a later read with a handler in place.
                                    break;  // prevent the message from being dequeued!
                                }
                                DoMsgReceived(this, msgFac.readMsgs.Dequeue());
                            }
                        }
                    }

                    BytesReceived(numBytesRead);
                }
                else if (numBytesRead == 0)
                {
                    // Receive returning 0 means the peer closed the connection; the socket is
                    // closed directly, without calling Disconnected.
                    if (s == sock)
                        running = false;
                    s.Close();
                }
            }
        }
    }
}
