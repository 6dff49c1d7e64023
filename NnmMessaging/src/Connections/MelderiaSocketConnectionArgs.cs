/*
 * Holds the host name, IP address and port for a single socket connection. The port defaults to
 * 4444, and ToString renders all three as one line of text.
 */
#region Using directives

using System;
using System.Text;
using NnmMessaging;
using System.Net;

#endregion
namespace NnmMessaging.Connections
{
    public class MelderiaSocketConnectionArgs : MelderiaSingleConnectionArgs
    {
		public const int CON_TYPE = 1;
        public String Host = "";
        public int Port = 4444;
		public IPAddress IpAddress;
        
		public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Host: ");
            sb.Append(Host);
            sb.Append(", IP: ");
            // A null IpAddress appends nothing, which leaves the IP field empty.
            sb.Append(IpAddress);
            sb.Append(":");
            sb.Append(Port);
            return sb.ToString();
        }
    }
}
