using System.Net.Mail;
using System.IO;
using Trident;

namespace NnmMessaging.smtp
{
    public class NnmSmtpSettingsResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0x9F;

        MelderiaSmtpSettings settings = new MelderiaSmtpSettings();
        public NnmSmtpSettingsResponse() { }

        public MelderiaSmtpSettings SmtpSettings
        {
            get { return settings; }
            set { settings = value; }
        }
        public override int OpCode
        {
            get { return OP_CODE; }
        }

        /// <summary>
        /// invokes encode in MelderiaNetMsg, adds the SMTP settings to the stream
        /// </summary>
        /// <param name="s"></param>
        public override void Encode(Stream s)
        {
            // The settings are encoded into a scratch buffer first, because Len must be known
            // before base.Encode writes the header.
            var ms = new MemoryStream();
            settings.Encode(ms);
            Len = (int)ms.Length;
            base.Encode(s);
            var data = ms.ToArray();
            s.Write(data, 0, data.Length);
        }

        /// <summary>
        /// decodes stream to retrieve the SMTP settings
        /// </summary>
        /// <param name="s">stream containing the SMTP settings</param>
        public override void Decode(Stream s)
        {
            base.Decode(s);
            // Fills the settings object already held, so an instance assigned through SmtpSettings
            // is the one that gets overwritten.
            settings.Decode(s);
        }
    }
}
