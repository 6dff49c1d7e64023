/*
 * Opcode 155 request with no body fields of its own; the constructor sets Len to zero.
 */
using NnmMessaging;

namespace NnmMessaging.AlertsAlarms
{
	public class NnmAlertsAlarmsRequest  : MelderiaNetMsg
	{
		#region Constants
		public const int	OP_CODE = 155;
		#endregion /Constants

		#region MELDERIA Network Message
		public override int OpCode		{get{return OP_CODE;}}
		#endregion /MELDERIA Network Message
		
		public NnmAlertsAlarmsRequest()
		{
			Len = 0;
		}
	}
}
