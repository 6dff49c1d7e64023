/*
 * An event of type 1 whose body is one byte recording an on or off state. Details takes the
 * Boolean text, passes it through the translator and formats it into a localized template.
 */
using System;
using NnmMessaging;

namespace NnmMessaging.EventLog
{
    public class MelderiaAtbEvent : MelderiaEvent
    {
        public const int EV_TYPE = 1;

        public MelderiaAtbEvent()
        {
        }

        public Boolean IsOn;

        override public string Details
        {
            get { return  String.Format(Translator.Lang.Get("@MelderiaAtbEvent_KEY_1"), Translator.Lang.GetCSharpGenerated(IsOn.ToString())); }
        }

        public override int EventType { get { return EV_TYPE; } }

        public override void EncodeBody(System.IO.Stream os)
        {
            os.WriteByte((Byte)(IsOn ? 1 : 0));
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            // Any nonzero byte decodes as on, which matches the 1 that EncodeBody writes.
            IsOn = (ios.ReadByte() == 0 ? false : true);
        }

        override public string Title
        {
            get { return Translator.Lang.Get("@MelderiaAtbEvent_KEY_2"); }
        }
    }
}
