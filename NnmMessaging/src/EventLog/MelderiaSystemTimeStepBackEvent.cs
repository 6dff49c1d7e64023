/*
 * Event-log entry with type 27, a title translated once per instance, empty details and no body
 * bytes, so encoding and decoding its body read and write nothing.
 */
using System;
using static NnmMessaging.Translator;

namespace NnmMessaging.EventLog
{
    public class MelderiaSystemTimeStepBackEvent : MelderiaEvent
    {
        public String EV_TITLE = Lang.Get("@MelderiaSystemTimeStepBackEvent_KEY_1");
        public const int EV_TYPE = 27;

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override String Title
        {
            get { return EV_TITLE; }
        }

        public override String Details
        {
            get { return String.Empty; }
        }

        public override void EncodeBody(System.IO.Stream os)
        {
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
        }
    }
}
