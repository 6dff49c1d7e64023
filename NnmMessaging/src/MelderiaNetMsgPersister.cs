using System.Collections;
using NnmMessaging;
using System.Threading;

namespace NnmMessaging
{
	/// <summary>
	/// Persists messages to SD which we intend to send a gang of sites, but which aren't currently live.
	/// </summary>
	public class MelderiaNetMsgPersister
	{
		private static long maxTryDelay = 5000;
		private static long tryDelay = 100;
		private static string msgFolder = "/trident/persist/";
		
		private Thread threadField;
		private MelderiaSite melderiaSite;
		
		private ArrayList netMsgs = new ArrayList();
		/// <summary>
		/// Sites is static and shared by every persister instance.
		/// </summary>
		private static Hashtable Sites = new Hashtable();

		public MelderiaNetMsgPersister (MelderiaSite melderiaSite)
		{
			this.melderiaSite = melderiaSite;
			// Each instance starts its own thread running Run as soon as it is constructed.
			threadField = new Thread(new ThreadStart(Run));
			threadField.Start();
		}
		
		public  void  Run()
		{
			
		}
		
	}
}
