/*
 * Runs a message link over a serial port. Connect opens the port and starts a worker thread that
 * drains a queue filled by Send. The DataReceived handler reads incoming bytes either as text
 * lines into inTextBuf, while initModem is set, or through msgFac as framed messages passed to
 * DoMsgReceived. The running flag is shared by both loops. Connect must run before any other
 * member that touches the port.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.IO.Ports;
using NnmMessaging;
using NnmMessaging.Connections;

namespace SollaTra
{
    public class MelderiaSerialConnection : MelderiaConnection
    {

        /// <summary>
        /// Null until Connect; ConnectionName, Disconnect and the writes use it directly.
        /// </summary>
        protected SerialPort sp;
        /// <summary>
        /// Receive buffer reused by every DataReceived call; one read takes at most its 4096 bytes.
        /// </summary>
        protected byte[] buf = new byte[4096];
        private Queue<MelderiaNetMsg> sendMsgs = new Queue<MelderiaNetMsg>();
        /// <summary>
        /// Public so the modem subclass can swap in a fresh buffer per command and read the modem's
        /// replies from it.
        /// </summary>
        public StringBuilder inTextBuf = new StringBuilder(2048);
        /// <summary>
        /// Set by CancelMsg and read by the send worker, which checks it only between chunks of a
        /// large message.
        /// </summary>
        private MelderiaNetMsg msgToCancel;
        private Thread sendWorkerThread;

        /// <summary>
        /// Cleared by Disconnect or by a send failure; it ends both the send loop and the receive
        /// loop.
        /// </summary>
        private bool running;
        /// <summary>
        /// When true, incoming data is read as text lines into inTextBuf instead of being parsed as
        /// messages.
        /// </summary>
        protected bool initModem;

        public override string ConnectionName()
        {
            return sp.PortName;
        }

        public override bool Connect(object connectArgs)
        {
            bool retVal = false;
            SerialConnectionArgs sca = connectArgs as SerialConnectionArgs;
            if (sca != null)
            {
                
                sp = new SerialPort(sca.PortName);
                sp.BaudRate = sca.BaudRate;
                // A threshold of 1 raises DataReceived as soon as any byte arrives; DTR is
                // asserted before the port opens.
                sp.ReceivedBytesThreshold = 1;
                sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
                sp.DtrEnable = true;
                sp.Open();
                // The send worker starts only after a successful open.
                if (sp.IsOpen)
                {
                    retVal = true;
                    running = true;
                    sendWorkerThread = new Thread(new ThreadStart(SendMsgs));
                    sendWorkerThread.Start();
                }
            }
            else
            {
                // Any other argument type, including null, throws.
                throw new Exception("Incorrect connection args.");
            }
            return retVal;
        }

        private void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            while (running && sp.BytesToRead > 0)
            {
                if (initModem)
                {
                    try
                    {
                        // ReadLine waits for the port's newline sequence. Read errors are
                        // discarded, along with that partial text.
                        inTextBuf.Append(sp.ReadLine());
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Reads no more than is waiting and no more than the buffer holds: with 5000
                    // bytes waiting, 4096 are read, then 904 on the next pass.
                    int sz = sp.Read(buf, 0, Math.Min(buf.Length, sp.BytesToRead));

                    // When the factory reports complete messages, they are dequeued and delivered
                    // one at a time. If CheckForMsgHandler returns false, the rest stay in
                    // readMsgs for a later pass.
                    if (msgFac.Read(buf, 0, sz))
                    {
                        while (msgFac.readMsgs.Count > 0)
                        {
                            if (!CheckForMsgHandler())
                            {
                                break;
                            }
                            MelderiaNetMsg msg = msgFac.readMsgs.Dequeue();
                            this.DoMsgReceived(this, msg);
                        }
                    }
                }
            }
        }


        public void WriteToPort(byte[] buf, int offSet)
        {
            try
            {
                // Writes from offSet to the end of the array. A write timeout is ignored; any
                // other exception passes to the caller.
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

        public void WriteToPort(string text)
        {
            try
            {
                // ASCII encoding turns characters outside its range into question marks. This
                // overload swallows every exception, including those the byte overload rethrows.
                byte[] buf = Encoding.ASCII.GetBytes(text);
                WriteToPort(buf, 0);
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
            // Ends the line with a carriage return alone, sent as a separate write after the text.
            WriteToPort("\r");
        }


        public override bool Disconnect()
        {
            // DTR is dropped before closing. Clearing running lets the send worker leave its loop
            // after its current wait of at most one second.
            sp.DtrEnable = false;
            running = false;
            sp.Close();
            return true;
        }
        public override void Send(MelderiaNetMsg msg)
        {
            lock (sendMsgs)
            {
                sendMsgs.Enqueue(msg);
                // Wakes the send worker if it is waiting on an empty queue.
                Monitor.PulseAll(sendMsgs);
            }
        }

        private void SendMsgs()
        {
            while (running)
            {
                MelderiaNetMsg msg = null;
                lock (sendMsgs)
                {
                    // Each pass either waits up to a second or takes one message, so running is
                    // rechecked at least once a second even when nothing is sent.
                    if (sendMsgs.Count == 0)
                    {
                        Monitor.Wait(sendMsgs, 1000);
                    }
                    else if (sendMsgs.Count > 0)
                    {
                        msg = sendMsgs.Dequeue();

                    }
                }
                if (msg != null)
                {
                    try
                    {
                        MemoryStream ms = msgFac.PrepMelderiaNetMsg(msg);

                        // A message of at most 512 bytes is written in one call and logged to the
                        // console as hex; for example, bytes 0x0A and 0xFF print as [-->]0A FF.
                        if (ms.Length <= 512)
                        {

                            byte[] xBA = ms.ToArray();


                            System.Console.Write("[-->]");

                            for (int i = 0; i < xBA.Length; i++)
                            {
                                System.Console.Write(xBA[i].ToString("X2") + " ");
                            }

                            System.Console.WriteLine();

                            sp.Write(xBA, 0, xBA.Length);
                        }
                        else
                        {
                            // Larger messages go out in 1024-byte chunks, with BytesSent called
                            // after each; 2500 bytes are sent as 1024, 1024 and 452.
                            byte[] array = new byte[1024];
                            int read = 0;
                            ms.Position = 0;
                            while ((read = ms.Read(array, 0, array.Length)) != 0)
                            {
                                // check if a msg was cancelled.
                                if (msgToCancel != null && msg == msgToCancel)
                                {
                                    // Cancelling clears the request and stops the remaining
                                    // chunks; chunks already written stay sent.
                                    msgToCancel = null;
                                    break;
                                }
                                sp.Write(array, 0, read);
                                BytesSent(read);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure stops the worker for good and also ends receive handling,
                        // since both loops test running.
                        running = false;
                        System.Console.WriteLine(e.ToString());
                    }
                }
            } // while (running)
        }

        public override void CancelMsg(MelderiaNetMsg msg)
        {
            // Takes effect only when this message reaches the chunked path; a message of 512 bytes
            // or less is never cancelled. A request stays pending until that message is being
            // chunked.
            msgToCancel = msg;
        }

        public override void Send(byte[] msg, int start, int len)
        {
            // Writes straight to the port on the caller's thread, outside the queue and the send
            // worker.
            sp.Write(msg, start, len);
        }
    }

}
