/*
 * Dials out through an AT-command modem on top of the serial connection and reports the outcome as
 * a DialEventStatus. Connect opens the port through the base class, starts DialWorker on its own
 * thread and polls dialStatus until a dial result replaces Empty. DialWorker talks to the modem
 * through Ask. Ask writes a command, then waits until the text gathered in inTextBuf contains an
 * expected reply, bounded by askTimeout and the shared timeOut flag. While initModem is set, the
 * base receive handler collects modem text lines instead of parsing messages; it is cleared once
 * dialing ends.
 */
using System;
using System.Text;
using System.Threading;
using System.Timers;
using System.IO.Ports;

using NnmMessaging;
using NnmMessaging.Connections;

namespace NnmMessaging.Connections
{
    public class MelderiaModemConnection : MelderiaSerialConnection
    {

        /// <summary>
        /// Shared by every Ask and by the carrier wait. It starts at 10 seconds, but DialWorker
        /// raises it to 60 seconds before dialing and nothing sets it back, so later Asks on the
        /// same instance, including the switch-port exchange, also wait up to 60 seconds.
        /// </summary>
        private System.Timers.Timer askTimeout = new System.Timers.Timer(10000);
        private Thread dialThread;
        /// <summary>
        /// Written on the timer's thread and read in the dial thread's polling loops; each wait
        /// clears it before starting the timer.
        /// </summary>
        private volatile bool timeOut;
        private string dialCommand = "ATDT";
        private string dialNumber;
        private bool isSp;
        private string spSend;
        private string spExpect;
        private int spDelay;
        private MelderiaModemConnectionArgs smca;

        /// <summary>
        /// Ask checks these in this order, so if the buffered text held both CONNECT and another
        /// reply, CONNECT would be returned.
        /// </summary>
        private string[] dialExpect = {
            "CONNECT",
            "NO CARRIER",
            "BUSY",
            "ERROR",
            };

        public MelderiaModemConnection()
        {
            askTimeout.Elapsed += new ElapsedEventHandler(askTimeout_Elapsed);
        }

        private void askTimeout_Elapsed(object sender, ElapsedEventArgs e)
        {
            timeOut = true;
        }

        public override bool Connect(MelderiaConnectionArgs args)
        {
            bool retVal = false;
            // Any other argument type ends in the ArgumentException below, so the false assigned
            // there is never returned.
            smca = args as MelderiaModemConnectionArgs;
            if (smca != null)
            {
                dialNumber = smca.DialNumber;
                isSp = smca.IsSwitchPort;
                if (isSp)
                {
                    // Switch-port handling needs something to send; without SwitchPortSend it is
                    // switched off even when IsSwitchPort is true.
                    if (smca.SwitchPortSend != null)
                    {
                        spSend = smca.SwitchPortSend;
                        spExpect = smca.SwitchPortExpect;
                        spDelay = smca.SwitchPortDelay;
                    }
                    else
                    {
                        isSp = false;
                    }
                }

                // Blocks the caller until DialWorker reports a result. Without the dial thread,
                // dialStatus is set to NoModem so this loop ends.
                retVal = base.Connect(args);
                // Gives the newly opened port half a second before the dial thread writes to it.
                Thread.Sleep(500);

                // Reset before the worker starts so a result left from an earlier dial cannot end
                // the wait loop early.
                dialStatus = DialEventStatus.Empty;
                if (sp.IsOpen)
                {
                    dialThread = new Thread(new ThreadStart(DialWorker));
                    dialThread.Start();
                }
                else
                {
                    dialStatus = DialEventStatus.NoModem;
                }
                // Each branch of DialWorker that runs to its end calls FireDialEvent, which
                // changes dialStatus and ends this 50 ms poll; Disconnect also ends it by setting
                // NoModem. The dial outcome replaces the value returned by base.Connect.
                while (dialStatus == DialEventStatus.Empty)
                {
                    Thread.Sleep(50);
                }
                if (dialStatus == DialEventStatus.Connect)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
                throw new ArgumentException("MelderiaModemConnection received the wrong connection arguments.");
            }


            return retVal;
        }

        public override bool Disconnect()
        {
           // Set before the abort so a Connect call still polling for a result stops waiting
           // instead of seeing Empty.
           dialStatus = DialEventStatus.NoModem;
           if(dialThread != null)
               dialThread.Abort();

           return base.Disconnect();
        }


        private void DialWorker()
        {
            // Makes the base receive handler append whole text lines to inTextBuf, which Ask
            // scans, instead of handing bytes to the message parser.
            initModem = true;

            string abort;


            // toss any garbage into the serial port. (modems need a random CR to wake up.)
            for (int i = 0; i < 3; i++)
            {
                WriteLineToPort("");
            }
            Thread.Sleep(100);

            // check that the modem responds.
            if (Ask("at", "OK") != null)
            {
                // wait for the modem to try and connect.
                askTimeout.Interval = 60 * 1000;
                // The dial string is the command prefix followed by the number, for example ATDT
                // plus DialNumber. A null result means none of the replies arrived within 60
                // seconds.
                if ((abort = Ask(dialCommand + dialNumber, dialExpect)) != null)
                {
                    switch (abort)
                    {
                        case "CONNECT":
                            // Waits for carrier detect, up to the current askTimeout interval,
                            // before the link is used.
                            timeOut = false;
                            askTimeout.Start();
                            while (!sp.CDHolding && !timeOut) //(dcd)
                            {
                                Thread.Sleep(50);
                            }
                            askTimeout.Stop();
                            // If carrier is not raised within the timeout, the result is NoCarrier
                            // even though the modem answered CONNECT.
                            if (!sp.CDHolding)
                            {
                                FireDialEvent(DialEventStatus.NoCarrier);
                                break;
                            }

                            if (isSp)
                            {
                                if (spExpect != null)
                                {
                                    // Up to five attempts, each a separate Ask with the current
                                    // timeout. The loop stops at the first matching reply; if all
                                    // five fail, the dial is still reported as connected.
                                    for (int i = 0; i < 5; i++)
                                    {
                                        if (Ask(spSend, spExpect) != null)
                                        {
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // With no expected reply, the text is written once, with no
                                    // trailing carriage return and no wait.
                                    WriteToPort(spSend);
                                }
                                // The pause after the switch-port command, from SwitchPortDelay.
                                if (spDelay != 0)
                                {
                                    Thread.Sleep(spDelay);
                                }
                            }

                            // dialStatus becomes Connect before initModem is cleared, so the
                            // waiting caller can be released while incoming data still goes to the
                            // text buffer for a moment.
                            FireDialEvent(DialEventStatus.Connect);
                            initModem = false;
                            break;
                        case "ERROR":
                            FireDialEvent(DialEventStatus.Error);
                            break;
                        case "NO CARRIER":
                            FireDialEvent(DialEventStatus.NoCarrier);
                            break;
                        case "BUSY":
                            FireDialEvent(DialEventStatus.Busy);
                            break;
                        // Ask returns only an entry of dialExpect or null, so this branch is not
                        // reached.
                        default:
                            break;
                    }
                }
                else
                {
                    FireDialEvent(DialEventStatus.Error);
                }

            }
            else
            {
                FireDialEvent(DialEventStatus.NoModem);
            }
            initModem = false;
        }








        private string Ask(string send, string expect)
        {
            return Ask(send, new string[] { expect });
        }

        /// <summary>
        /// Returns the first expected string, in array order, found case-insensitively anywhere in
        /// the text received since this call, or null once timeOut fires. A fresh inTextBuf
        /// replaces the shared one before the command is written, so earlier text cannot match.
        /// FireDialEvent later reports only the reply to the last command. Each pass scans under
        /// the buffer's lock and then waits up to 100 ms; for example, received text ok matches the
        /// expected OK, and OK is returned.
        /// </summary>
        private string Ask(string send, string[] expect)
        {
            string retVal = null;

            inTextBuf = new StringBuilder(2048);
            WriteLineToPort(send);
            timeOut = false;
            askTimeout.Start();
            while (timeOut == false)
            {
                lock (inTextBuf)
                {
                    for (int i = 0; i < expect.Length; i++)
                    {
                        if (inTextBuf.ToString().ToUpper().Contains(expect[i].ToUpper()))
                        {
                            retVal = expect[i];
                            break;
                        }
                    }
                    if (retVal != null)
                    {
                        break;
                    }
                    Monitor.Wait(inTextBuf, 100);
                }
            }
            askTimeout.Stop();
            return retVal;
        }

        public bool isConnected()
        {
            // True only while the last dial result was Connect and the port is still open.
            return dialStatus == DialEventStatus.Connect && sp.IsOpen;
        }

        protected void FireDialEvent(DialEventStatus status)
        {
            // Set first so the Connect polling loop sees the result even when no handler is
            // attached to DialEvent.
            dialStatus = status;
            DialEventArgs args = new DialEventArgs();
            // FromModem carries the modem text gathered since the last Ask.
            args.FromModem = inTextBuf.ToString();
            args.Status = status;
            if (DialEvent != null)
            {
                DialEvent(this, args);
            }
        }


        /// <summary>
        /// Prefix placed before DialNumber; ATDT by default. A change takes effect on the next
        /// dial.
        /// </summary>
        public string DialCommand
        {
            get
            {
                return dialCommand;
            }
            set
            {
                dialCommand = value;
            }
        }
		
        public event DialEventHandler DialEvent;
        public DialEventStatus dialStatus;


    }


}
