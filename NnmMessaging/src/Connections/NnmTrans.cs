/*
 * Runs one request/response exchange over a MelderiaConnection. Send hooks the connection's
 * events, transmits the message and starts a timeout timer. A reply whose MessageId matches the
 * sent message stops the timer and sets State to RECEIVED, while the timer firing sets it to
 * TIMEOUT. SendWait wraps this in a blocking loop that polls State and resends after each timeout.
 */
using System;
using System.Timers;
using System.Threading;


namespace NnmMessaging.Connections
{
    public class NnmTrans
    {
        System.Timers.Timer t = new System.Timers.Timer();
        MelderiaConnection c;
        MelderiaNetMsg sent;
        public MelderiaNetMsg Received;
        /// <summary>
        /// This is volatile because the timer thread and the connection's event threads write State
        /// while SendWait polls it from the caller's thread.
        /// </summary>
        public volatile NnmTransState State;
        public event TransStateHandler TransStateChange;
        private int maxAttempts = 3;
        /// <summary>
        /// What the maximum amount of tries to get a response is
        /// </summary>
        public int MaxAttempts
        {
            get { return maxAttempts; }
            set { maxAttempts = value; }
        }
        public int SatisfyTimerOnMsgType = 0; // 0 = timer does not satisfy

        public NnmTrans(MelderiaConnection c)
        {
                this.c = c;
                t.Interval = 1500;
                t.Elapsed += new ElapsedEventHandler(t_Elapsed);
        }
        public void SetTimeout(int intval)
        {
            t.Interval = intval;
        }
        void c_NnmSent(int sent)
        {
            // Each sent notification lengthens the timeout by one millisecond per 256 bytes, so
            // 1024 bytes add 4 ms. The longer interval stays for later sends until SetTimeout
            // replaces it.
            t.Interval += sent/256;
            BumpTimeout();
        }
        void msgFac_MessageByteReceived(int msgType, int msgLen, int received)
        {
            if (msgType == SatisfyTimerOnMsgType)
            {
                // we get messages that are specified to reset the timeout
                BumpTimeout();
            }
        }
        public void BumpTimeout()
        {
            // Stopping and then starting restarts the countdown from the full interval.
            t.Stop();
            t.Start();
        }
        public void Send(MelderiaNetMsg m)
        {
            SetupEvents();
            c.Send(m);
            sent = m;
            ChangeState(NnmTransState.WAITING);
            t.Start();
        }

        private void SetupEvents()
        {
            // Removing the handlers first keeps repeated setup from attaching them twice. Removing
            // a freshly built delegate works because delegates compare equal by target and method.
            TearDownEvents();
            c.NnmReceived += new NnmHandler(c_NnmReceived);
            c.NnmSent += new NnmTransferProgress(c_NnmSent);
            c.msgFac.MessageByteReceived += new MsgProgressHandler(msgFac_MessageByteReceived);
        }

        public MelderiaNetMsg SendWait(MelderiaNetMsg m)
        {
            Received = null;
            SetupEvents();
            int attempts = 0;
            do
            {
                Send(m);
			    while (State == NnmTransState.WAITING)
			    {
					Thread.Sleep(30);
			    }
                // Only timeouts count as attempts, so with MaxAttempts 3 the message is sent at
                // most three times. Received stays null if no send is answered.
                if (State == NnmTransState.TIMEOUT)
                {
                    attempts++;
                }
            } while (State == NnmTransState.TIMEOUT && attempts < maxAttempts);
            TearDownEvents();
			return Received;
   		}

        private void TearDownEvents()
        {
            c.NnmReceived -= new NnmHandler(c_NnmReceived);
            c.NnmSent -= new NnmTransferProgress(c_NnmSent);
            c.msgFac.MessageByteReceived -= new MsgProgressHandler(msgFac_MessageByteReceived);
        }

        void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer repeats by default, so it is stopped here to report only one timeout per
            // send.
            t.Stop();
            ChangeState(NnmTransState.TIMEOUT);
       }

        void ChangeState(NnmTransState newState)
        {
            State = newState;
            if (TransStateChange != null)
            {
                TransStateChange(this, State);
            }
        }
        void c_NnmReceived(object sender, MelderiaNetMsg msg)
        {
            // Replies to other messages are ignored, and sent is null until the first Send.
            if (sent != null && msg.MessageId.Equals(sent.MessageId))
            {
                t.Stop();
                Received = msg;
                ChangeState(NnmTransState.RECEIVED);
                TearDownEvents();
            }
        }
    }
}
