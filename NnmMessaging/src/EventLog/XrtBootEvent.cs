/*
 * A boot event of type 4100 whose body is an 8-byte version number. Details turns the version into
 * text with XrtVersionParser and places it in a localized line.
 */
using System;

namespace NnmMessaging.EventLog
{
    public class XrtBootEvent : MelderiaEvent
    {
        public const int EV_TYPE = 4100;

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override String Title
        {
            // Unlike the other event titles, this one is a fixed string and does not go through
            // Translator.
            get { return "Boot"; }
        }

        public Int64 Version { get; set; }

        public override string Details
        {
            get 
            {
                String versionStr = "";

                // Any exception, whether from parsing the version or from the lookup, makes
                // Details an empty string instead of propagating.
                try
                {
                    versionStr = (new NnmMessaging.Util.Xrt.XrtVersionParser(this.Version)).ToString();

                    return string.Format(
                        Translator.Lang.Get("@XrtBootEvent_KEY_1"),
                        versionStr);
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public override void EncodeBody(System.IO.Stream os)
        {
            // Cast to unsigned for writing and cast back to Int64 on decode.
            Trident.ByteShift.PutUint64((UInt64)Version, os);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            Version = (Int64)Trident.ByteShift.GetUint64(ios);
        }

    }
}
