/*
 * An event of type 7 whose body is a single string, written and read with StringByteShift. The
 * string holds the IpAddress value, which Details inserts into a localized template.
 */
using System;
using System.Text;

namespace NnmMessaging.EventLog
{
    public class MelderiaTimeUpdateEvent : MelderiaEvent
    {
        public const int EV_TYPE = 7;

        /// <summary>
        /// Starts empty, so Details and EncodeBody have a value even if it is never set.
        /// </summary>
        public String IpAddress = "";

        public override String Details
        {
            get 
            {
                return string.Format(
                    Translator.Lang.Get("@MelderiaTimeUpdateEvent_KEY_1"), 
                    IpAddress);
            }
        }

        public override void EncodeBody(System.IO.Stream os)
        {
            StringByteShift.PutString(IpAddress, os);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            IpAddress = StringByteShift.GetString(ios);
        }

        public override int EventType { get { return EV_TYPE; } }

        public override String Title
        {
            get { return Translator.Lang.Get("@MelderiaTimeUpdateEvent_KEY_2"); }
        }
    }
}
