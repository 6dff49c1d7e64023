/*
 * Event-log record of type 11: a repeater id written as an unsigned 32-bit value followed by one
 * on/off byte, with localized title and details.
 */
using System;
using System.IO;

using Trident;

namespace NnmMessaging.EventLog
{
    public class MelderiaIntDetEvent : MelderiaEvent
    {
        public const int EV_TYPE = 11;

        public long RepeaterId = 0;
        public bool IsOn = false;

        public MelderiaIntDetEvent() { }

        public override string Details
        {
            get
            {
                // IsOn goes through as its "True" or "False" text to GetCSharpGenerated before
                // filling the second placeholder.
                return string.Format(Translator.Lang.Get("@MelderiaIntDetEvent_KEY_1"),
                   new Object[] { RepeaterId, Translator.Lang.GetCSharpGenerated(IsOn.ToString()) });
            }
        }

        public override int EventType
        {
            get
            {
                return MelderiaIntDetEvent.EV_TYPE;
            }
        }

        public override void EncodeBody(Stream os)
        {
            ByteShift.PutUint32(RepeaterId, os);
            os.WriteByte((byte)(IsOn ? 1 : 0));
        }

        public override void DecodeBody(Stream ios)
        {
            RepeaterId = ByteShift.GetUint32(ios);
            // Any byte other than 0 reads as on, including the -1 ReadByte gives at end of stream.
            IsOn = (ios.ReadByte() == 0) ? false : true;
        }

        public override string Title
        {
            get
            {
                return Translator.Lang.Get("@MelderiaIntDetEvent_KEY_2");
            }
        }
    }
}
