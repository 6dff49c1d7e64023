/*
 * Sends or receives a list of fault notification groups under op code 163. Encode first writes a
 * one-byte group count and each group into a memory buffer, so the header length can be set to the
 * exact body size before the base header goes out. Decode reads the count and then decodes that
 * many groups in sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace NnmMessaging.AlertsAlarms
{
    public class NnmAlertNotificationsStore : MelderiaNetMsg
    {
        public const int OP_CODE = 163;

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        private List<MelderiaFaultNotificationGroup> faultNotificationList = new List<MelderiaFaultNotificationGroup>();
        public List<MelderiaFaultNotificationGroup> FaultNotificationList
        {
            get
            {
                return faultNotificationList;
            }
            set
            {
                faultNotificationList = value;
            }
        }

        public NnmAlertNotificationsStore()
        {
        }

        public override void Encode(Stream s)
        {
            MemoryStream ms = new MemoryStream();
            // The count is a single byte, so only lists of up to 255 groups come back intact.
            ms.WriteByte((Byte)faultNotificationList.Count);
            foreach (MelderiaFaultNotificationGroup fngp in faultNotificationList)
            {
                fngp.Encode(ms);
            }

            // set length of this message
            Len = (Int32)ms.Length;

            // encode
            base.Encode(s);

            {
                Byte[] bodyBytes = ms.ToArray();
                s.Write(bodyBytes, 0, bodyBytes.Length);
            }
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);

            // At end of stream ReadByte returns -1 and the loop runs zero times. Decoded groups
            // are appended to whatever the list already holds.
            int fngLen = s.ReadByte();
            for (int i = 0; i < fngLen; i++)
            {
                MelderiaFaultNotificationGroup fng = new MelderiaFaultNotificationGroup();
                fng.Decode(s);
                faultNotificationList.Add(fng);
            }
        }
    }
}
