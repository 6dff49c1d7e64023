/*
 * Abstract base for message connections, with a watchdog timer that reports a lost connection.
 * Subclasses call SetupTimer, then pass received messages and byte counts through DoMsgReceived,
 * BytesReceived and BytesSent. Each of those restarts the timer. If a full interval passes without
 * any of them, or Disconnected is called, the timer stops and NnmConnectionLoss is raised.
 */
using System.Net.Sockets;
using System.Timers;
using NnmMessaging;

namespace NnmMessaging.Connections
{
	public abstract class MelderiaConnection
	{
        public NetMsgFactory msgFac;

        public MelderiaConnection()
		{
            // The parameterless constructor uses a MelderiaNetMsgFactory as the message factory.
            msgFac = new MelderiaNetMsgFactory();
        }

        public MelderiaConnection(NetMsgFactory msgFac)
        {
            this.msgFac = msgFac;
        }

		public abstract string ConnectionName();

		public abstract bool Connect(MelderiaConnectionArgs connectArgs);

		Timer t = new Timer();
		protected void SetupTimer(int timeoutIntervalMs)
		{
			t.Interval = timeoutIntervalMs;
			t.Elapsed += new ElapsedEventHandler(this.t_Elapsed);
			t.Start();
		}

		public void Disconnected()
		{
			t.Stop();

			if (NnmConnectionLoss != null)
			{
				NnmConnectionLoss();
			}
		}

		/// <summary>
		/// The timer is stopped first because System.Timers.Timer repeats by default. Without this,
		/// loss would be raised again on every later interval.
		/// </summary>
		void t_Elapsed(object sender, ElapsedEventArgs e)
		{
			// too long without receiving something.. our connection must have failed to close
			t.Stop();

			if (NnmConnectionLoss != null)
			{
				NnmConnectionLoss();
			}
		}

		// this should be called any time an action is taken that should prove the connection is still active
		public void BumpTimeout()
		{
			// Stopping and then starting resets the countdown to the full interval.
			t.Stop();
			t.Start();
		}

		public void DoMsgReceived(object sender, MelderiaNetMsg m)
		{
			BumpTimeout();

			if (NnmReceived != null)
			{
				NnmReceived(sender, m);
			}
		}

		/// <summary>
		/// Returns true only when at least one handler is attached to NnmReceived.
		/// </summary>
		public bool CheckForMsgHandler()
		{
			bool retVal = false;
			
			if(NnmReceived != null)
			{
				retVal = true;
			}

			return retVal;
		}

		public void BytesReceived(int rec)
		{
			BumpTimeout();

			if (NnmRecd != null)
			{
				NnmRecd(rec);
			}
		}

		public void BytesSent(int sent)
		{
			BumpTimeout();

			if (NnmSent != null)
			{
				NnmSent(sent);
			}
		}

		public abstract bool Disconnect();

		public event NnmHandler NnmReceived;

		public event NnmTransferProgress NnmSent;

		public event NnmTransferProgress NnmRecd;

		public event NnmConnectionStatus NnmConnectionLoss;

		public abstract void Send(MelderiaNetMsg msg);

		public abstract void Send(byte[] msg, int start, int len);

        public abstract void CancelMsg(MelderiaNetMsg msg);
    }
}
