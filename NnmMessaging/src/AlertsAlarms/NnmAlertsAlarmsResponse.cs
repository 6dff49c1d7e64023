/*
 * Reads an alarm report: a 64-bit controller flag set, a one-byte repeater count, then for each
 * repeater a 32-bit id and a 64-bit flag set. Encode writes only the base header and none of the
 * alarm data. Because the count comes from ReadByte, at most 255 repeaters follow, and a stream
 * ending at the count gives -1, so the loop reads none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Trident;

namespace NnmMessaging.AlertsAlarms
{
    public class NnmAlertsAlarmsResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0x9C;
        public MelderiaAlarmsAlertsContainer ControllerFaults = new MelderiaAlarmsAlertsContainer();
        public List<MelderiaRepeaterAlarm> RepeaterAlarms = new List<MelderiaRepeaterAlarm>();

        public override void Encode(Stream s)
        {
            base.Encode(s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            ControllerFaults.Flags = ByteShift.GetUint64(s);

            //counter of repeater alarms
            int cont = s.ReadByte();

            //Read the repeaters alarms
            for (int counter = 0; counter < cont; counter++)
            {
                MelderiaRepeaterAlarm repeaterAlarm = new MelderiaRepeaterAlarm();
                repeaterAlarm.RepeaterId = ByteShift.GetUint32(s);
                repeaterAlarm.RepeaterAlarms.Flags = ByteShift.GetUint64(s);
                // Decoded repeaters are appended, so entries already in the list stay.
                this.RepeaterAlarms.Add(repeaterAlarm);
            }
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
