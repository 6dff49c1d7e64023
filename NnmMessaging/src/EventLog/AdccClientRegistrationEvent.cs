/*
 * Models one client connect or disconnect entry for the event log. The public fields are set
 * directly or filled by DecodeBody, and EncodeBody writes them back in the same order. Details
 * builds a localized sentence from those fields, while EventType and Title give the fixed type
 * code and heading.
 */
using System.Text;
using System.IO;
using Trident;

namespace NnmMessaging.EventLog
{
    public class AdccClientRegistrationEvent : MelderiaEvent
    {
        public const int EV_TYPE = 0x1000;
        public const int CLIENT_CONNECTED = 0;
        public const int CLIENT_DISCONNECTED = 1;
        /// <summary>
        /// Defaults to CLIENT_DISCONNECTED, so a fresh event describes a disconnection until it is
        /// set. Any value other than 0 or 1 makes Details return an empty string.
        /// </summary>
        public int status = CLIENT_DISCONNECTED;
        public int numOfTalkpaths = 0;
        public bool billingEnabled = false;
        public string userName = "";
        public string ipAddress = "";
        public int port = 0;

        public override string Details
        {
            get
            {
                string retVal = "";
                if (status == CLIENT_CONNECTED)
                {
                    retVal = string.Format(Translator.Lang.Get("@AdccClientRegistrationEvent_KEY_1"), ipAddress, port);

                    // The user details are appended only when a user name is present: the name,
                    // the talkpath count, and the billing text chosen by billingEnabled. An empty
                    // name leaves just the address and port text.
                    if (userName.Length > 0)
                    {
                        retVal += string.Format(Translator.Lang.Get("@AdccClientRegistrationEvent_KEY_2"),
                            userName,
                            numOfTalkpaths,
                            billingEnabled ? Translator.Lang.Get("@AdccClientRegistrationEvent_KEY_3") : Translator.Lang.Get("@AdccClientRegistrationEvent_KEY_4"));
                    }
                }
                else if (status == CLIENT_DISCONNECTED)
                {
                    retVal = string.Format(Translator.Lang.Get("@AdccClientRegistrationEvent_KEY_5"), ipAddress, port);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Wire order is status (2 bytes), talkpath count (2 bytes), a billing byte of 1 or 0, user
        /// name, IP address and port (2 bytes). DecodeBody must read in exactly this order.
        /// </summary>
        public override void EncodeBody(Stream os)
        {
            ByteShift.PutUint16(status, os);
            ByteShift.PutUint16(numOfTalkpaths, os);
            os.WriteByte((byte)(billingEnabled ? 1 : 0));
            StringByteShift.PutString(userName, os);
            StringByteShift.PutString(ipAddress, os);
            ByteShift.PutUint16(port, os);
        }

        public override void DecodeBody(Stream ios)
        {
            status = ByteShift.GetUint16(ios);
            numOfTalkpaths = ByteShift.GetUint16(ios);
            // Only a byte of exactly 1 counts as enabled. A 0, any other value, or -1 at end of
            // stream reads as false.
            billingEnabled = (ios.ReadByte() == 1) ? true : false;
            userName = StringByteShift.GetString(ios);
            ipAddress = StringByteShift.GetString(ios);
            port = ByteShift.GetUint16(ios);
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override string Title
        {
            get { return Translator.Lang.Get("@AdccClientRegistrationEvent_KEY_6");}
        }

    }
}
