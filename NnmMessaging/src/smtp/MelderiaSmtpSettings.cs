/*
 * SMTP settings block serialized in a fixed field order behind a 2-byte version. Length gives the
 * size Encode writes, so Length, Encode and Decode must change together. Decode fills the fields
 * only when the version is at least 1. Otherwise it leaves the defaults in place.
 */
using System.IO;
using Trident;

namespace NnmMessaging.smtp
{
    public class MelderiaSmtpSettings
    {
        public const int SETTINGS_VERSION = 1;

        public string SmtpHostName = "";
        public int SmtpPort = 25;
        public bool SmtpAuthRequired = false;
        public string SmtpAuthUsername = "";
        public string SmtpAuthPassword = "";
        /// <summary>
        /// The timeout is sent in 2 bytes, so only values from 0 to 65535 ms round-trip.
        /// </summary>
        public int SmtpSendTimeoutMs = 10000;
        public bool IsSslConnection = false;
        public bool IsTslConnection = false;

        //length = versionID (2), hostname.Length (1), hostname, port (2),
        //authReqired (1), authUsername.Length (1), authUsername, authPassword.Length (1), authPassword,
        //isSSLconnection (1), isTSLconnection (1), SmtpSendTimoutMs (2)
        public int Length
        {
            get
            {
                // For example, a 9-character host with an empty user name and password gives
                // 2+1+9+2+1+1+0+1+0+1+1+2 = 21.
                int retVal = 0;

                retVal += 2;                                //versionId
                retVal += 1;
                retVal += this.SmtpHostName.Length;         //hostname, hostname.length
                retVal += 2;                                //port
                retVal += 1;                                //authRequired
                retVal += 1;
                retVal += this.SmtpAuthUsername.Length;     //SmtpAuthusername, SmtpAuthUsername.Length
                retVal += 1;
                retVal += this.SmtpAuthPassword.Length;     //SmtpAuthPassword
                retVal += 1;                                //isSSLConnection
                retVal += 1;                                //isTSLConnection
                retVal += 2;                                //SmtpSendTimeoutMs

                return retVal;
            }
        }

        public MelderiaSmtpSettings()
        {
        }

        public void Decode(Stream s)
        {
            int version = ByteShift.GetUint16(s);

            // A version of 0 reads nothing more and keeps the defaults. Any version of 1 or higher
            // reads the version-1 fields.
            if (version >= MelderiaSmtpSettings.SETTINGS_VERSION)
            {
                this.SmtpHostName = StringByteShift.GetString(s);
                this.SmtpPort = ByteShift.GetUint16(s);
                // Any nonzero byte reads as true, matching the 1 or 0 that Encode writes.
                this.SmtpAuthRequired = (s.ReadByte() == 0 ? false : true);
                this.SmtpAuthUsername = StringByteShift.GetString(s);
                this.SmtpAuthPassword = StringByteShift.GetString(s);
                this.IsSslConnection = (s.ReadByte() == 0 ? false : true);
                this.IsTslConnection = (s.ReadByte() == 0 ? false : true);
                this.SmtpSendTimeoutMs = ByteShift.GetUint16(s);
            }
        }
        public void Encode(Stream s)
        {
            ByteShift.PutUint16(MelderiaSmtpSettings.SETTINGS_VERSION, s);
            StringByteShift.PutString(this.SmtpHostName, s);
            // The port is sent in 2 bytes, so values from 0 to 65535 fit.
            ByteShift.PutUint16(this.SmtpPort, s);
            s.WriteByte((byte)(this.SmtpAuthRequired ? 1 : 0));
            StringByteShift.PutString(this.SmtpAuthUsername, s);
            StringByteShift.PutString(this.SmtpAuthPassword, s);
            s.WriteByte((byte)(this.IsSslConnection ? 1 : 0));
            s.WriteByte((byte)(this.IsTslConnection ? 1 : 0));
            ByteShift.PutUint16(this.SmtpSendTimeoutMs, s);
        }
    }
}
