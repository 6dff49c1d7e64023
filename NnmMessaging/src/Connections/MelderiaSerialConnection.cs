/*
 * Carries protocol messages over a serial port. Connect opens the port at 8 data bits, no parity,
 * one stop bit, with DTR on, and starts a worker thread. Send queues messages, and that worker
 * dequeues, frames and writes them. The DataReceived handler feeds incoming bytes to the message
 * factory and dispatches each decoded message; while initModem is set, it collects text lines
 * instead. The running flag is shared by both paths, and Disconnect clears it to stop them. The
 * port is created only in Connect.
 */
using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.IO.Ports;

namespace NnmMessaging.Connections
{
    public class MelderiaSerialConnection : MelderiaConnection
    {
        /// <summary>
        /// Null until Connect creates it; ConnectionName, the writes and Disconnect all use it.
        /// </summary>
        protected SerialPort  sp = null;
        /// <summary>
        /// Receive scratch buffer; a single read takes at most 4096 bytes, and bytes beyond that
        /// are picked up by the next pass of the receive loop.
        /// </summary>
        byte[] buf = new byte[4096];
        public object lockSerialRead = new object();
        /// <summary>
        /// Set by CancelMsg and checked by the send worker between chunks of a large message.
        /// </summary>
        MelderiaNetMsg msgToCancel = null;

        Queue<MelderiaNetMsg> sendMsgs = new Queue<MelderiaNetMsg>();
        Thread sendWorkerThread = null;
        private bool running;
        /// <summary>
        /// Collects modem reply lines while initModem is set; ReadLine drops each line terminator,
        /// so the lines are appended end to end.
        /// </summary>
        public StringBuilder inTextBuf = new StringBuilder(2048);
        protected bool initModem = false;

        public override string ConnectionName()
        {
            return sp.PortName;
        }

        public MelderiaSerialConnection()
            : base()
        {
            //for serial connections we want to escape 
            //any end of message characters sent and any start 
            //of message characters received
            this.msgFac = new MelderiaNetMsgFactory(true);
        }

        public MelderiaSerialConnection(NetMsgFactory msgFac)
            : base(msgFac)
        {
        }

        public override bool Connect(MelderiaConnectionArgs connectArgs)
        {
            bool connectSuccess = false;
            this.SetupTimer(connectArgs.TimeoutIntervalMs);

            MelderiaSerialConnectionArgs serialArgs = connectArgs as MelderiaSerialConnectionArgs;
            if (serialArgs != null)
            {
                this.sp = new SerialPort(serialArgs.PortName);
                sp.BaudRate = serialArgs.BaudRate;
                // Raises DataReceived as soon as one byte is buffered.
                sp.ReceivedBytesThreshold = 1;
                sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
                sp.DtrEnable = true;
                sp.DataBits = 8;
                sp.StopBits = StopBits.One;
                sp.Parity = Parity.None;
                // Open throws if the port cannot be opened; the exception reaches the caller and
                // no worker thread is started.
                sp.Open();
                if (sp.IsOpen)
                {
                    connectSuccess = true;
                    running = true;
                    // running is set first because SendMsgs exits at once while it is false.
                    this.sendWorkerThread = new Thread(this.SendMsgs);
                    this.sendWorkerThread.Start();
                }
            }
            else
            {
                throw new Exception("Incorrect connection args.");
            }

            return connectSuccess;
        }

        void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The handler runs on a thread owned by SerialPort; this lock stops overlapping raises
            // from reading the port or feeding the factory at the same time.
            lock (lockSerialRead)
            {
                while (running && sp.BytesToRead > 0)
                {
                    int len = 0;
                    if (initModem)
                    {
                        try 
                        {
                            // Waits for a full line; any read error is ignored, and the loop
                            // continues while bytes remain.
                            inTextBuf.Append(sp.ReadLine()); 
                        }
                        catch (Exception) 
                        { }  
                    }
                    else
                    {
                        len = sp.Read(buf, 0, Math.Min(sp.BytesToRead, buf.Length));
                        // When Read returns true, the messages queued in readMsgs are taken as one
                        // batch.
                        if (this.msgFac.Read(buf, 0, len))
                        {
                            MelderiaNetMsg[] msgs = null;
                            lock (this.msgFac.readMsgs)
                            {
                                // Copying and clearing under the factory's lock hands each message
                                // out once, and dispatch then runs without holding that lock.
                                msgs = this.msgFac.readMsgs.ToArray();
                                this.msgFac.readMsgs.Clear();
                            }

                            if (msgs != null)
                            {
                                for (int i = 0; i < msgs.Length; i++)
                                {
                                    // When CheckForMsgHandler returns false, the rest of the batch
                                    // is dropped, because it has already been removed from
                                    // readMsgs.
                                    if (!this.CheckForMsgHandler())
                                    {
                                        break;
                                    }

                                    this.DoMsgReceived(this, msgs[i]);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void WriteToPort(byte[] buf, int offSet)
        {
            try
            {
                // Writes from offSet to the end of buf; a write timeout is swallowed, and any
                // other error propagates.
                sp.Write(buf, offSet, buf.Length - offSet);
            }
            catch (TimeoutException)
            {
            }
            catch (Exception)
            {
                throw;
            }

        }

        //This function should ONLY be used for AT commands outside of protocol
        public void WriteToPort(string text)
        {
            try
            {
                // ASCII encoding turns any character above 127 into '?'; every exception is
                // swallowed here, including the ones the byte overload rethrows.
                byte[] msg = Encoding.ASCII.GetBytes(text);
                WriteToPort(msg, 0);
            }
            catch (TimeoutException)
            {
            }
            catch (Exception)
            {
            }
        }

        public void WriteLineToPort(string text)
        {
            WriteToPort(text);
            // The carriage return is sent as a second write and ends the command line.
            WriteToPort("\r");
        }

        public override bool Disconnect()
        {
            this.sp.DtrEnable = false;
            // Stops the receive loop, and lets the worker exit after at most one more one-second
            // wait.
            running = false;
            this.sp.Close();
            return true;
        }

        public override void Send(MelderiaNetMsg msg)
        {
            lock (this.sendMsgs)
            {
                this.sendMsgs.Enqueue(msg);
                // Wakes the worker if it is inside Monitor.Wait, so the message goes out without
                // waiting for the timeout.
                Monitor.PulseAll(this.sendMsgs);
            }
        }

        /// <summary>
        /// Each pass either waits up to one second or takes a single message, so running is checked
        /// at least once a second while the queue is idle.
        /// </summary>
        void SendMsgs()
        {
            while (running)
            {
                MelderiaNetMsg msg = null;
                lock (this.sendMsgs)
                {
                    if (this.sendMsgs.Count == 0)
                    {
                        Monitor.Wait(this.sendMsgs, 1000);
                    }
                    else if (this.sendMsgs.Count > 0)
                    {
                        msg = this.sendMsgs.Dequeue();
                    }
                }

                if (msg != null)
                {
                    try
                    {
                        System.IO.MemoryStream s = this.msgFac.PrepMelderiaNetMsg(msg);
                        // A stream of 512 bytes or less goes out in one write, with no cancel
                        // check and no BytesSent report.
                        if (s.Length <= 512)
                        {
                            byte[] temp = s.ToArray();
                            sp.Write(temp, 0, temp.Length);
                        }
                        else
                        {
                            // Larger streams go out in 1024-byte chunks, with a cancel check
                            // before each chunk and BytesSent after it: 2500 bytes are sent as
                            // 1024, 1024 and 452.
                            byte[] buf = new byte[1024];
                            int len = 0;
                            // Reading starts from the beginning, whatever position the factory
                            // left the stream at.
                            s.Position = 0;
                            while ((len = s.Read(buf, 0, buf.Length)) != 0)
                            {
                                if (this.msgToCancel != null && msg == this.msgToCancel)
                                {
                                    // Clearing the mark makes a cancel apply once; chunks already
                                    // written stay sent.
                                    this.msgToCancel = null;
                                    break;
                                }

                                sp.Write(buf, 0, len);
                                this.BytesSent(len);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any send failure stops the worker for good and also ends the receive
                        // loop; messages still queued are not sent.
                        running = false;
                        Console.WriteLine(ex.ToString());
                    }
                }
            }
        }

        public override void CancelMsg(MelderiaNetMsg msg)
        {
            // Takes effect only when this message goes out through the chunked path of more than
            // 512 bytes.
            this.msgToCancel = msg;
        }

        public override void Send(byte[] msg, int start, int len)
        {
            // Writes raw bytes directly, bypassing the queue, the worker thread and the factory's
            // framing.
            this.sp.Write(msg, start, len);
        }
    }
}
