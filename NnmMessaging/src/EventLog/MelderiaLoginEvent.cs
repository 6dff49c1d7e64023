/*
 * Event-log record of type 6 whose body is only a user name, written and read with StringByteShift
 * and placed into the localized detail text.
 */
using System.IO;

using Trident;
using NnmMessaging;

namespace NnmMessaging.EventLog
{
    public class MelderiaLoginEvent : MelderiaEvent
    {
        public const int EV_TYPE = 6;

        /// <summary>
        /// Starts as the empty string, so an event encoded before being filled carries an empty
        /// name.
        /// </summary>
        public string userName = "";

        public override void EncodeBody(Stream os)
        {
            StringByteShift.PutString(userName, os);
        }

        public override void DecodeBody(Stream ios)
        {
            userName = StringByteShift.GetString(ios);
        }

        public override int EventType
        {
            get
            {
                return MelderiaLoginEvent.EV_TYPE;
            }
        }
        public override string Title
        {
            get
            {
                return Translator.Lang.Get("@MelderiaLoginEvent_KEY_1");
            } 
        }
        public override string Details
        {
            get
            {
                return string.Format(Translator.Lang.Get("@MelderiaLoginEvent_KEY_2"), userName);
            }
        }
    }
}
