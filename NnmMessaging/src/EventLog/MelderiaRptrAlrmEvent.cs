/*
 * Event-log record of type 12 that reports a repeater alarm turning on or off. It carries a 32-bit
 * repeater id, an on/off byte and an alarm type byte.
 */
using System.IO;
using Trident;
using NnmMessaging;
using NnmMessaging.AlertsAlarms;

namespace NnmMessaging.EventLog
{
	/// <summary>
	/// Description of MelderiaRptrAlrmEvent.
	/// </summary>
	public class MelderiaRptrAlrmEvent : MelderiaEvent
	{
		public const int EV_TYPE = 12;
		public long		RepeaterId;
		public bool		IsOn;
		public int		AlarmType;
		
		
		public MelderiaRptrAlrmEvent()
		{
		}

		public override string Details {
			get {
				AlertAlarmNameManager alarmNameManager = AlertAlarmNameManager.GetInstance();
				// The alarm type is shown both as two hex digits and as a name looked up from the
				// shared alarm name manager; for example, type 10 prints as 0A.
				return string.Format(Translator.Lang.Get("@MelderiaRptrAlrmEvent_KEY_1"), RepeaterId, Translator.Lang.GetCSharpGenerated(IsOn.ToString()), AlarmType.ToString("X2"), alarmNameManager.GetRepeaterAlarmName(AlarmType));
			}
		}

		public override int EventType {
			get {
				return EV_TYPE;
			}
		}

		public override void EncodeBody(Stream os) 
		{
			ByteShift.PutUint32(RepeaterId, os);
			os.WriteByte((byte) (IsOn ? 1 : 0));
			os.WriteByte((byte) AlarmType);
		}

		public override void DecodeBody(Stream ios) 
		{	
			RepeaterId = ByteShift.GetUint32(ios);
			// Any nonzero byte decodes as on.
			IsOn = ((ios.ReadByte() == 0) ? false : true);
			AlarmType = ios.ReadByte();
		}

		public override string Title {
			get {
				return Translator.Lang.Get("@MelderiaRptrAlrmEvent_KEY_2");
			}
		}
	}
}
