/*
 * Event-log record of type 16 carrying a source id and a target id, each encoded as 24 bits, with
 * translated title and details.
 */
using System.Text;
using System.IO;
using Trident;

namespace NnmMessaging.EventLog
{
	/// <summary>
	/// Description of MelderiaEmergencyEvent.
	/// </summary>
	public class MelderiaEmergencyEvent : MelderiaEvent
	{
		public const int EV_TYPE = 16;
		
		public int		SrcId;
		public int 		TgtId;

		public override void EncodeBody(Stream os) 
		{	
			ByteShift.PutUint24InBuf(SrcId, os);
			ByteShift.PutUint24InBuf(TgtId, os);
		}
		
		public override void DecodeBody(Stream ios) 
		{		
			SrcId = ByteShift.GetUint24FromBuf(ios);
			TgtId = ByteShift.GetUint24FromBuf(ios);
		}

		public override string Details {
			get {
				StringBuilder sb = new StringBuilder();
				// Only the source id is formatted into the details; the target id is stored and
				// serialised but not displayed.
				sb.Append(string.Format(Translator.Lang.Get("@MelderiaEmergencyEvent_KEY_1") , SrcId.ToString()));
				return sb.ToString();
			}
		}
		
		public override string Title {
			get  {
				return Translator.Lang.Get("@MelderiaEmergencyEvent_KEY_2");
			}
		}

		public override int EventType {
			get {
				return EV_TYPE;
			}
		}
		
		public MelderiaEmergencyEvent()
		{
		}
	}
}
