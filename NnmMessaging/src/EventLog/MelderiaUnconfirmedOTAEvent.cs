/*
 * An event of type 22 whose body is a result flag byte followed by a remarks string. DecodeBody
 * reads them back in that same order, and Details combines them into one line of text.
 */
using System;
using System.Linq;
using System.Text;

namespace NnmMessaging.EventLog
{
    public class MelderiaUnconfirmedOTAEvent : MelderiaEvent
    {
        public const int EV_TYPE = 22;

        public bool result = false;

        public String remarks = "";

        public MelderiaUnconfirmedOTAEvent()
        { }

        public override string Details
        {
            get 
            {
                StringBuilder sb = new StringBuilder();
                // Picks the success or failure text. Non-empty remarks follow after a comma, so
                // result true with remarks "retry" gives the first text followed by ", retry".
                sb.Append(result ? Translator.Lang.Get("@MelderiaUnconfirmedOTAEvent_KEY_1") : Translator.Lang.Get("@MelderiaUnconfirmedOTAEvent_KEY_2"));
                if (remarks.Length > 0)
                {
                    sb.Append(", ");
                    sb.Append(remarks);
                }
                return sb.ToString();
            }
        }

        public override int EventType 
        {
            get { return EV_TYPE; }
        }

        public override String Title
        {
            get { return Translator.Lang.Get("@MelderiaUnconfirmedOTAEvent_KEY_3"); }
        }

        public override void EncodeBody(System.IO.Stream os)
        {
            os.WriteByte((byte)(this.result ? 1 : 0));
            StringByteShift.PutString(remarks, os);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            // Any nonzero byte decodes as true. The flag must be read before the string because
            // EncodeBody writes it first.
            this.result = (ios.ReadByte() == 0 ? false : true);
            this.remarks = StringByteShift.GetString(ios);

        }
    }
}
