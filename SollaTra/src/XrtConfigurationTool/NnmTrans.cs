using System;
using NnmMessaging.Connections;
using NnmMessaging;
using System.Windows.Forms;

namespace XrtConfigurationTool {
    /// <summary>
    /// Represents the results of sending a single MelderiaNetMsg over a physical connection and
    /// recording the results.
    /// </summary>
    public class NnmTrans {
        private MelderiaConnection c;
        private MelderiaNetMsg sent = null;
        public MelderiaNetMsg Received = null;
        /// <summary>
        /// Volatile because the timer's Elapsed handler writes State on a thread pool thread while
        /// SendWait polls it on the UI thread.
        /// </summary>
        public volatile NnmTransState State = NnmTransState.IDLE;
        public event TransStateHandler TransStateChange;
        private System.Timers.Timer t = new System.Timers.Timer();
        /// <summary>
        /// Message type to wait for to determine that a transaction hasn't timed out
        /// </summary>
        public int SatisfyTimerOnMsgType = 0;

        public NnmTrans(MelderiaConnection c) {
            this.c = c;
            t.Interval = 1500;
            t.Elapsed += new System.Timers.ElapsedEventHandler(t_Elapsed);
        }
        /// <summary>
        /// Set the timeout in ms for this transaction if different from 1500 ms
		/// Note: must be called before this.SendWait()
        /// </summary>
        /// <param name="intval"></param>
        public void SetTimeout(int intval) {
            t.Interval = intval;
        }
        /// <summary>
        /// Action to perform when a message has been sent
        /// </summary>
        /// <param name="sent">Number of bytes sent</param>
        private void c_NnmSent(int sent) {
            // Integer division, so each full 256 bytes adds 1 ms and fewer than 256 bytes add
            // nothing (1024 bytes add 4 ms). The added time stays in the interval for the rest of
            // this transaction.
            t.Interval += (sent / 0x100);		// Add another 1 ms to the timeout for every 256 bytes sent
            BumpTimeout();
        }

        /// <summary>
        /// Message receipt progress handler
        /// </summary>
        /// <param name="msgType">Type of message received here</param>
        /// <param name="msgLen">Incoming message size in bytes</param>
        /// <param name="received">Bytes received so far</param>
        private void msgFac_MessageByteReceived(int msgType, int msgLen, int received) {
            // Only bytes of the awaited message type extend the wait, so other traffic cannot keep
            // the transaction alive.
            if (msgType == SatisfyTimerOnMsgType) {
                BumpTimeout();
            }
        }

        /// <summary>
        /// Push the timeout to Now + the current timer interval
        /// </summary>
        public void BumpTimeout() {
            // Stopping and restarting makes the countdown begin again from the full current
            // interval.
            t.Stop();
            t.Start();
        }

        /// <summary>
        /// Sends the Melderia Net Message over the connection without waiting for response
        /// </summary>
        /// <param name="m"></param>
        public void Send(MelderiaNetMsg m) {
            c.Send(m);
            sent = m;
            // State is set to WAITING before the timer starts, so an early Elapsed cannot be
            // overwritten by it.
            ChangeState(NnmTransState.WAITING);
            t.Start();
        }
        private void SetupEvents() {
            c.NnmReceived += new NnmHandler(c_NnmReceived);
            c.NnmSent += new NnmTransferProgress(c_NnmSent);
            c.msgFac.MessageByteReceived += new MsgProgressHandler(msgFac_MessageByteReceived);
        }

        /// <summary>
        /// Sends a Melderia Net Message over the connection, then waits for a response which is returned
        /// </summary>
        /// <param name="m">MelderiaNetMsg message to send</param>
        /// <returns>Received message or null if timed out</returns>
        public MelderiaNetMsg SendWait(MelderiaNetMsg m) {
            SetupEvents();
            int waitExtously = 0;
            do {
                Send(m);
                // Spins while pumping the Windows message queue until the reply handler or the
                // timer moves State off WAITING.
                while (State == NnmTransState.WAITING) {
                    Application.DoEvents();
                    if (m.OpCode == 0x13) {
                        Console.Write(".");
                    }
                }
                if (State == NnmTransState.TIMEOUT) {
                    waitExtously++;
                }
            } while (State == NnmTransState.TIMEOUT && waitExtously < 1);
            TearDownEvents();
            return Received;
        }

        private void TearDownEvents() {
            // Removing a newly built delegate works because delegates with the same target and
            // method compare equal.
            c.NnmReceived -= new NnmHandler(c_NnmReceived);
            c.NnmSent -= new NnmTransferProgress(c_NnmSent);
            c.msgFac.MessageByteReceived -= new MsgProgressHandler(msgFac_MessageByteReceived);
        }

        private void t_Elapsed(Object sender, System.Timers.ElapsedEventArgs e) {
            t.Stop();
            ChangeState(NnmTransState.TIMEOUT);
        }

        private void ChangeState(NnmTransState newState) {
            State = newState;
            if (TransStateChange != null) {
                TransStateChange(this, State);
            }
        }

        private void c_NnmReceived(object sender, MelderiaNetMsg msg) {
            // Replies are matched by MessageId, so messages for other requests are ignored.
            // Nothing matches before Send has set sent.
            if (sent != null && msg.MessageId.Equals(sent.MessageId)) {
                // Stop the countdown before recording the reply so it cannot later report TIMEOUT.
                t.Stop();
                Received = msg;
                ChangeState(NnmTransState.RECEIVED);
            }
        }

    }
}
