/*
 * An event of type 5 that carries no body. Both body methods write and read nothing, so its
 * encoded body length is zero. Details is always empty, and only the localized title identifies
 * the event.
 */
using System;

namespace NnmMessaging.EventLog
{
    public class MelderiaBsiEvent : MelderiaEvent
    {
        public const int EV_TYPE = 5;

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override String Title
        {
            get { return Translator.Lang.Get("@MelderiaBsiEvent_KEY_1"); }
        }

        public override String Details
        {
            get { return ""; }
        }

        public override void EncodeBody(System.IO.Stream os)
        {
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
        }
    }
}
