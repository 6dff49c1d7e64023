/*
 * Event-log record of type 20 reporting interference detection for a repeater. The body is two
 * single bytes, the repeater id and then the detection type, and the details text is chosen by the
 * type code.
 */
using System;
using System.IO;
using Trident;
using NnmMessaging;

namespace NnmMessaging.EventLog
{
	/// <summary>
	/// Description of MelderiaNewIntDetEvent.
	/// </summary>
	public class MelderiaNewIntDetEvent : MelderiaEvent
	{
		public const int		EV_TYPE = 20;
		
		public int				RepeaterId;
		public int				Type;

		public const int CCR_L1_INTERFERENCE = 5;
		public const int CCR_L2_INTERFERENCE = 6;
		public const int CCR_NO_INTERFERENCE = 7;
		      
		
		public MelderiaNewIntDetEvent()
		{
		}
		
		public override string Details {
			get {
				string s = "";
				// Types other than 5, 6 and 7 match no case and yield an empty details string.
				switch (Type) {
						case CCR_L1_INTERFERENCE: 	s = string.Format(Translator.Lang.Get("@MelderiaNewIntDetEvent_KEY_1"), RepeaterId);
																	break;
						case CCR_L2_INTERFERENCE: 	s = string.Format(Translator.Lang.Get("@MelderiaNewIntDetEvent_KEY_2"), RepeaterId);
																	break;
						case CCR_NO_INTERFERENCE: 	s = string.Format(Translator.Lang.Get("@MelderiaNewIntDetEvent_KEY_3"), RepeaterId);
																	break;
				}				
				return s;
			}
		}
		
		public override int EventType {
			get {
				return EV_TYPE;
			}
		}
		
		public override void EncodeBody(Stream os) 
		{	
			// Each value is cut to its low byte, so a repeater id above 255 does not round-trip.
			os.WriteByte((byte) RepeaterId);
			os.WriteByte((byte) Type);
		}

		public override void DecodeBody(Stream ios) 
		{	
			RepeaterId = ios.ReadByte();
			Type = ios.ReadByte();
		}

		public override string Title {
			get {
				return Translator.Lang.Get("@MelderiaNewIntDetEvent_KEY_4");
			}
		}
	}
}
