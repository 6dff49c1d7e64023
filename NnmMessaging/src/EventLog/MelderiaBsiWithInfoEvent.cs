/*
 * Event-log record of type 8 whose encoded body is a single byte holding a repeater number, shown
 * through localized title and detail strings.
 */
using System.IO;

namespace NnmMessaging.EventLog
{
    public class MelderiaBsiWithInfoEvent : MelderiaEvent
    {
        public const int EV_TYPE = 8;

        public int RepeaterNo = 0;

        public override void EncodeBody(Stream os)
        {
            // Only the low byte is written, so a number above 255 wraps, e.g. 257 goes out as 1.
            os.WriteByte((byte)RepeaterNo);
            return;
        }

        public override void DecodeBody(Stream ios)
        {
            // Reading past the end of the stream stores -1 here.
            RepeaterNo = ios.ReadByte();
            return;
        }

        public override string Details
        {
            get
            {
                return string.Format(Translator.Lang.Get("@MelderiaBsiWithInfoEvent_KEY_1"), RepeaterNo.ToString());
            }
        }

        public override string Title
        {
            get
            {
                return Translator.Lang.Get("@MelderiaBsiWithInfoEvent_KEY_2");
            }
        }

        public override int EventType
        {
            get
            {
                return MelderiaBsiWithInfoEvent.EV_TYPE;
            }
        }
    }
}
