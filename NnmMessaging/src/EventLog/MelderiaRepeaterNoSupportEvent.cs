/*
 * Event log record saying a repeater lacks support for something, holding a support type and a
 * peer id. EncodeBody writes the type as one byte followed by the peer id through
 * ByteShift.PutUint32. DecodeBody reads them back in that same order, so the two methods must
 * change together. Details formats both values into localized text, using the Description
 * extension below to turn the type into words.
 */
using System.IO;
using static NnmMessaging.Translator;
using Trident;

namespace NnmMessaging.EventLog
{
    public enum MelderiaRepeaterNoSupportType
    {
        Unknown = 0,
        AutoFallback
    }

    public class MelderiaRepeaterNoSupportEvent : MelderiaEvent
    {
        /// <summary>
        /// Must equal MelderiaEventType.MelderiaRepeaterNoSupportEvent so encoded logs decode to this class.
        /// </summary>
        public const int EV_TYPE = 0x1C;
        /// <summary>
        /// The title is looked up once, when each instance is created, not on every read of Title.
        /// </summary>
        public string EV_TITLE = Lang.Get("@MelderiaRepeaterNoSupportEvent_Title");

        public MelderiaRepeaterNoSupportEvent() { }

        public MelderiaRepeaterNoSupportEvent(MelderiaRepeaterNoSupportType supportType, long peerId)
        {
            this.SupportType = supportType;
            this.PeerId = peerId;
        }

        public MelderiaRepeaterNoSupportType SupportType
        {
            get;
            set;
        }

        public long PeerId
        {
            get;
            set;
        }

        #region MelderiaEvent Members

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override string Title
        {
            get { return EV_TITLE; }
        }

        public override string Details
        {
            get { return string.Format(Lang.Get("@MelderiaRepeaterNoSupportEvent_Details"), this.PeerId, this.SupportType.Description()); }
        }

        public override void EncodeBody(Stream os)
        {
            os.WriteByte((byte)this.SupportType);
            ByteShift.PutUint32(this.PeerId, os);
        }

        public override void DecodeBody(Stream ios)
        {
            int type = ios.ReadByte();
            // Only codes from 1 up to one below the member count are accepted; with two members
            // that leaves just 1, AutoFallback. A 0, any unknown code, or the -1 that ReadByte
            // returns at end of stream all become Unknown. The check relies on the members staying
            // numbered 0, 1, 2 without gaps.
            if (type > 0 && type < System.Enum.GetValues(typeof(MelderiaRepeaterNoSupportType)).Length)
            {
                this.SupportType = (MelderiaRepeaterNoSupportType)type;
            }
            else
            {
                this.SupportType = MelderiaRepeaterNoSupportType.Unknown;
            }
            this.PeerId = ByteShift.GetUint32(ios);
        }

        #endregion
    }

    public static class MelderiaRepeaterNoSupportTypeExtension
    {
        public static string Description(this MelderiaRepeaterNoSupportType supportType)
        {
            // Any value outside the two named members yields an empty string.
            string desc = string.Empty;
            switch (supportType)
            {
                case MelderiaRepeaterNoSupportType.Unknown:
                    desc = Lang.Get("@MelderiaRepeaterNoSupportType_Unknown");
                    break;
                case MelderiaRepeaterNoSupportType.AutoFallback:
                    desc = Lang.Get("@MelderiaRepeaterNoSupportType_AutoFallback");
                    break;
                default:
                    break;
            }
            return desc;
        }
    }
}
