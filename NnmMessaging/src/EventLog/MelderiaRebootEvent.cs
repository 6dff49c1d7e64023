/*
 * An event of type 23 whose one-byte body holds a RebootReason, plus an extension method that maps
 * each reason to localized text. DecodeBody falls back to Unknown when no byte is left.
 * Description returns an empty string for values it has no case for.
 */
using System;

namespace NnmMessaging.EventLog
{
    public class MelderiaRebootEvent : MelderiaEvent
    {
        public const int EV_TYPE = 23;

        /// <summary>
        /// Defaults to Unknown, which is also what an empty body decodes to.
        /// </summary>
        public RebootReason reason = RebootReason.Unknown;

        public MelderiaRebootEvent()
        {
        }

        public override string Details
        {
            get { return string.Format(Translator.Lang.Get("@MelderiaRebootEvent_KEY_1")); }
        }

        public override void EncodeBody(System.IO.Stream os)
        {
            // Only the low byte of the enum value is written.
            os.WriteByte((byte)reason);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            int reasonEncoded = ios.ReadByte();
            // ReadByte returns -1 at end of stream. Any byte from 0 to 255 is cast straight to
            // RebootReason, even a value with no named member.
            if (reasonEncoded > -1)
            {
                reason = (RebootReason)reasonEncoded;
                return;
            }
            this.reason = RebootReason.Unknown;
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override String Title
        {
            get { return Translator.Lang.Get("@MelderiaRebootEvent_KEY_2"); }
        }

    }

    public static class RebootResasonExtension
    {
        /// <summary>
        /// Values that match none of the five cases leave rebootDescription as String.Empty. Every
        /// lookup goes through Translator.Lang, so Lang must be assigned before this is called.
        /// </summary>
        public static String Description(this RebootReason rebootReason)
        {
            String rebootDescription = String.Empty;

            switch (rebootReason)
            {
                case RebootReason.Unknown:
                    {
                        rebootDescription = Translator.Lang.Get("@RebootReason_KEY_1");
                        break;
                    }

                case RebootReason.UserInitiatedReboot:
                    {
                        rebootDescription = Translator.Lang.Get("@RebootReason_KEY_2");
                        break;
                    }

                case RebootReason.UserInitiatedShutdown:
                    {
                        rebootDescription = Translator.Lang.Get("@RebootReason_KEY_3");
                        break;
                    }

                case RebootReason.RequiredReboot:
                    {
                        rebootDescription = Translator.Lang.Get("@RebootReason_KEY_4");
                        break;
                    }

                case RebootReason.Error:
                    {
                        rebootDescription = Translator.Lang.Get("@RebootReason_KEY_5");
                        break;
                    }
            }

            return rebootDescription;
        }
    }
}
