/*
 * Event type 26 that records a peer reconnecting, holding the peer id and a reason. The body is
 * one reason byte followed by the peer id as a 32-bit value, and DecodeBody reads them back in
 * that order.
 */
using System.IO;
using Trident;

namespace NnmMessaging.EventLog {
	/// <summary>
	/// Event indicated RDAC has disconnected and reconnected.
	/// </summary>
	public class MelderiaRepeaterReconnectEvent : MelderiaEvent {
		public const int EV_TYPE =26;
		public string EV_TITLE = Translator.Lang.Get("@MelderiaRepeaterReconnectEvent_KEY_1");

		public long PeerId {
			get;
			set;
		}

		public MelderiaRepeaterReconnectReason Reason {
			get;
			set;
		}
		
		public override int EventType {
			get { return EV_TYPE; }
		}

		public override string Title {
			get { return EV_TITLE; }
		}

		public override string Details {
			get {
				return string.Format(Translator.Lang.Get("@MelderiaRepeaterReconnectEvent_KEY_2"), PeerId, Reason.Description());
			}
		}

		public override void EncodeBody (Stream os) {			
			os.WriteByte((byte)Reason);
			ByteShift.PutUint32(PeerId, os);
		}

		public override void DecodeBody(Stream ios) {
			int decode = ios.ReadByte ();
			// Only bytes 1 to 3 pass, since the enum has four members. The byte 4, 0, any larger
			// value and -1 at end of stream all become Unknown.
			if ((decode > 0) && (decode < System.Enum.GetValues (typeof (MelderiaRepeaterReconnectReason)).Length))
			{
				Reason = (MelderiaRepeaterReconnectReason) decode;
			}
			else
			{
				Reason = MelderiaRepeaterReconnectReason.Unknown;
			}

			PeerId = ByteShift.GetUint32(ios);
		}
	}
}
