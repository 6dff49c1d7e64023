/*
 * Event log entry of type 14 for a notification email that could not be sent. It holds the
 * notification title, an SMTP failure type and a controller fault trigger index. Details turns the
 * index into a readable name through the shared AlertAlarmNameManager instance.
 */
using System.IO;
using static NnmMessaging.Translator;
using NnmMessaging.smtp;
using NnmMessaging.AlertsAlarms;

namespace NnmMessaging.EventLog
{
    public class MelderiaAlertNotificationEmailFailedEvent : MelderiaEvent
    {
        public const int EV_TYPE = 14;

        /// <summary>
        /// The title text is looked up once, when the instance is constructed.
        /// </summary>
        private string EVENT_TITLE = Lang.Get("@MelderiaAlertNotificationEmailFailedEvent_KEY_1");

        public MelderiaSmtpFailureTypes failureType;
        public string notificationTitle = "";
        public int controllerFaultTriggerIndex;

        private AlertAlarmNameManager nameMgr = AlertAlarmNameManager.GetInstance();

        public override string Details
        {
            get
            {
                return string.Format(Lang.Get("@MelderiaAlertNotificationEmailFailedEvent_KEY_2"), this.notificationTitle, this.failureType, this.nameMgr.GetControllerAlertName(this.controllerFaultTriggerIndex));
            }
        }

        public override int EventType
        {
            get
            {
                return EV_TYPE;
            }
        }

        public override void EncodeBody(Stream os)
        {
            StringByteShift.PutString(this.notificationTitle, os);
            // The failure type and the trigger index each take one byte, so only values 0 to 255
            // survive a round trip.
            os.WriteByte((byte)this.failureType);
            os.WriteByte((byte)this.controllerFaultTriggerIndex);
        }

        public override void DecodeBody(Stream ios)
        {
            this.notificationTitle = StringByteShift.GetString(ios);
            // The fields are read back in the same order EncodeBody wrote them: title string,
            // failure byte, index byte.
            int failureType = ios.ReadByte();
            this.failureType = (MelderiaSmtpFailureTypes)failureType;
            this.controllerFaultTriggerIndex = ios.ReadByte();
        }

        public override string Title
        {
            get { return EVENT_TITLE; }
        }
    }
}
