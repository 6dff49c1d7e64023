/*
 * Event-log record of type 3 for a site connection change: a 16-bit site number then one connected
 * byte, with localized title and details.
 */
using System.IO;

using Trident;

namespace NnmMessaging.EventLog
{
    public class MelderiaSiteConnectEvent : MelderiaEvent
    {
        public const int EV_TYPE = 3;

        public int SiteNo = 0;
        public bool IsConnected = false;

        public MelderiaSiteConnectEvent() { }

        public override string Details
        {
            get
            {
                // The state text fills the first placeholder and the site number the second, so
                // the translated format string must keep that order.
                return string.Format(Translator.Lang.Get("@MelderiaSiteConnectEvent_KEY_1"),
                    IsConnected ? Translator.Lang.Get("@MelderiaSiteConnectEvent_KEY_2") : Translator.Lang.Get("@MelderiaSiteConnectEvent_KEY_3"),
                    SiteNo);
            }
        }

        public override void EncodeBody(Stream os)
        {
            // This order must match DecodeBody: site number first, then the state byte.
            ByteShift.PutUint16(SiteNo, os);
            os.WriteByte((byte)(IsConnected ? 1 : 0));
            return;
        }
        public override void DecodeBody(Stream ios)
        {
            SiteNo = ByteShift.GetUint16(ios);
            // Any nonzero byte reads as connected.
            IsConnected = (ios.ReadByte() == 0) ? false : true;
            return;
        }
        public override int EventType
        {
            get
            {
                return MelderiaSiteConnectEvent.EV_TYPE;
            }
        }
        public override string Title
        {
            get
            {
                return Translator.Lang.Get("@MelderiaSiteConnectEvent_KEY_4");
            }
        }
    }
}
