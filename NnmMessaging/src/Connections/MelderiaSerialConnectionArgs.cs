/*
 * Serial-port settings: a port name, a baud rate of 57600 by default, and a modem flag.
 */
namespace NnmMessaging.Connections
{
	public class MelderiaSerialConnectionArgs : MelderiaSingleConnectionArgs
	{
		public bool EnableModem;

		public string PortName = "";

		public int BaudRate = 57600;
	}
}
