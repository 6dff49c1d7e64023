/*
 * Carries a list of fault notification groups as network message 162. Encode first writes a
 * one-byte group count and each group's encoding into a memory buffer. That lets the header's
 * length field hold the body size before the base header is written. Decode reads the base header,
 * then a count byte and that many groups.
 */
using System.Collections.Generic;
using System.IO;
using Trident;

namespace NnmMessaging.AlertsAlarms
{
    public class AlertFaultNotificationsResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 162;

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        private List<MelderiaFaultNotificationGroup> faultNotificationList = new List<MelderiaFaultNotificationGroup>();

        public List<MelderiaFaultNotificationGroup> FaultNotificationList
        {
            get { return faultNotificationList; }
        }

        public AlertFaultNotificationsResponse()
        {

        }

        public override void Encode(Stream s)
        {
            // The body is buffered because the header comes first on the wire but must already
            // contain the body length.
            MemoryStream ms = new MemoryStream();

            //send each notification
            ms.WriteByte((byte)faultNotificationList.Count);
            foreach (MelderiaFaultNotificationGroup faultNotification in faultNotificationList)
            {
                faultNotification.Encode(ms);
            }

            // Len has to be set before base.Encode, which writes it into the header. For example,
            // a count byte plus two 10-byte groups gives 21.
            Len = (int)ms.Length;
            base.Encode(s);

            byte[] buffer = ms.ToArray();
            s.Write(buffer, 0, buffer.Length);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);

            //get each notification
            int notifyCount = s.ReadByte();
            // The count is a single byte, so it ranges from 0 to 255. ReadByte returns -1 at end
            // of stream, and the loop then runs zero times.
            for (int i = 0; i < notifyCount; i++)
            {
                MelderiaFaultNotificationGroup faultNotificationGroup = new MelderiaFaultNotificationGroup();
                faultNotificationGroup.Decode(s);
                // Groups are appended, so decoding into an instance that already holds groups
                // keeps the old ones.
                FaultNotificationList.Add(faultNotificationGroup);
            }
        }
    }
}
