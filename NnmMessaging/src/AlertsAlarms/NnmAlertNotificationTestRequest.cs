/*
 * A network request whose body is one fault notification group. The message is sent under op code
 * 164.
 */
using System.Linq;
using Trident;
using System.IO;

namespace NnmMessaging.AlertsAlarms
{
    public class NnmAlertNotificationTestRequest : MelderiaNetMsg
    {
        new public const int OP_CODE = 164;       //0xA4
        private MelderiaFaultNotificationGroup testFaultNotification = new MelderiaFaultNotificationGroup();

        public MelderiaFaultNotificationGroup TestFaultNotification
        {
            get
            {
                return testFaultNotification;
            }
            set
            {
                testFaultNotification = value;
            }
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }  

        public NnmAlertNotificationTestRequest() : base() { }

        public NnmAlertNotificationTestRequest(MelderiaFaultNotificationGroup testFaultNotification) 
            : this()
        {
            this.testFaultNotification = testFaultNotification;
        }

        /// <summary>
        /// The group is encoded into a temporary stream first so its byte count can go into Len
        /// before base.Encode writes the header. The body bytes are then written after that header.
        /// </summary>
        public override void Encode(Stream s)
        {
            MemoryStream tempStream = new MemoryStream();
            testFaultNotification.Encode(tempStream);

            this.Len = (int)tempStream.Length;            
            
            base.Encode(s);

            byte[] temp = tempStream.ToArray();
            s.Write(temp, 0, temp.Length);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            // The group reads its fields from the same stream, right after the header.
            testFaultNotification.Decode(s);
        }
    }
}
