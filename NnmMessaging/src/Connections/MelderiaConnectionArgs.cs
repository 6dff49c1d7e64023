/*
 * Base settings shared by all connection types: a name, an inactivity timeout and a user name.
 */
using NnmMessaging.Connections;

namespace NnmMessaging.Connections
{
	public abstract class MelderiaConnectionArgs
	{
		private string connectionName;

		public string ConnectionName
		{
			get { return connectionName; }
			set { connectionName = value; }
		}

		/// <summary>
		/// The default timeout is 25000 ms, which is 25 seconds.
		/// </summary>
		int timeoutIntervalMs = 25000;

		public int TimeoutIntervalMs
		{
			get { return timeoutIntervalMs; }
			set { timeoutIntervalMs = value; }
		}

		string userName = "";

		public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}
	}
}
