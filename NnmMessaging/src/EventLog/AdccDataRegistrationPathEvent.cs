/*
 * Event log entry of type 4099 recording whether a data path is registered. It also holds a status
 * code, IP address, port and path id. EncodeBody and DecodeBody handle these fields in the same
 * fixed order, and Details builds a localized summary from them.
 */
using System.IO;
using static NnmMessaging.Translator;

namespace NnmMessaging.EventLog
{
    public class AdccDataRegistrationPathEvent : MelderiaEvent
    {
        public const int EV_TYPE = 4099;

        public const int STATUS_REGISTERED = 0;
        public const int STATUS_NOT_REGISTERED = 1;

        public const int CODE_UNSET = 0;

        /// <summary>
        /// Starts as not registered until it is set or decoded.
        /// </summary>
        private int status = STATUS_NOT_REGISTERED;
        private int statusCode = 0;
        private string ipAddress = "";
        private int port;
        private int dataPathId;

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public int StatusCode
        {
            get { return statusCode; }
            set { statusCode = value; }
        }

        public int DataPathId
        {
            get { return dataPathId; }
            set { dataPathId = value; }
        }

        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override string Title
        {
            get { return Lang.Get("@AdccDataRegistrationPathEvent_KEY_1"); }
        }

        public override string Details
        {
            get
            {
                // The status text stays empty for any status value other than 0 or 1.
                string statusString = string.Empty;
                string statCodeString = statusCode.ToString();

                if (status == STATUS_REGISTERED)
                {
                    statusString = Lang.Get("@AdccDataRegistrationPathEvent_KEY_2");
                }
                else if (status == STATUS_NOT_REGISTERED)
                {
                    statusString = Lang.Get("@AdccDataRegistrationPathEvent_KEY_3");
                }

                // Code 0 means unset, so a localized text is shown instead of the digit 0.
                if (statusCode == CODE_UNSET)
                {
                    statCodeString = Lang.Get("@AdccDataRegistrationPathEvent_KEY_4");
                }

                // Placeholders 0 to 4 take the status text, code text, address, port and path id,
                // in that order.
                return string.Format(Lang.Get("@AdccDataRegistrationPathEvent_KEY_5"), statusString, statCodeString, ipAddress, port, dataPathId);
            }
        }

        public override void EncodeBody(Stream os)
        {
            // Wire layout: status in 2 bytes, code in 2 bytes, path id in 3 bytes, then the
            // address string with its one-byte length, then port in 2 bytes. DecodeBody reads the
            // fields in exactly this order.
            Trident.ByteShift.PutUint16(status, os);
            Trident.ByteShift.PutUint16(statusCode, os);
            // The path id occupies 3 bytes, so only values from 0 to 16777215 round-trip.
            Trident.ByteShift.PutUint24InBuf(dataPathId, os);
            StringByteShift.PutString(ipAddress, os);
            Trident.ByteShift.PutUint16(port, os);
        }

        public override void DecodeBody(Stream ios)
        {
            status = Trident.ByteShift.GetUint16(ios);
            statusCode = Trident.ByteShift.GetUint16(ios);
            dataPathId = Trident.ByteShift.GetUint24FromBuf(ios);
            ipAddress = StringByteShift.GetString(ios);
            port = Trident.ByteShift.GetUint16(ios);
        }
    }
}
