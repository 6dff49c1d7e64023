/*
 * Message 160 carrying SMTP settings. Encode writes the settings to a temporary stream first so
 * their length can be set as Len before base.Encode, then copies those bytes out; Decode reads
 * straight into the current settings object.
 */
using System.IO;
using NnmMessaging;

namespace NnmMessaging.smtp
{
    public class NnmSmtpSettingsStore : MelderiaNetMsg
    {
        public const int OP_CODE = 160;

        /// <summary>
        /// A default object exists so Decode has something to fill when none was given.
        /// </summary>
        private MelderiaSmtpSettings settings = new MelderiaSmtpSettings();

        public NnmSmtpSettingsStore()
        {
        }

        public NnmSmtpSettingsStore(MelderiaSmtpSettings settings)
        {
            this.settings = settings;
        }

        public MelderiaSmtpSettings SmtpSettings
        {
            get
            {
                return settings;
            }

            set
            {
                this.settings = value;
            }
        }

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

        public override void Encode(Stream s)
        {
            MemoryStream tmp = new MemoryStream();

            settings.Encode(tmp);

            Len = (int)tmp.Length;

            base.Encode(s);

            byte[] settingsPayload = tmp.ToArray();
            s.Write(settingsPayload, 0, settingsPayload.Length);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            // Decodes into the existing object, so a settings object passed to the constructor or
            // setter is itself overwritten.
            settings.Decode(s);
            return;
        }
    }
}
