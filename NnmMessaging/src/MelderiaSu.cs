/*
 * Holds one unit record of type 1, made up of ids, an ESN or serial string, a timestamp,
 * restricted sites, and flag bits kept in four private bytes. The Is/Set pairs and
 * Enable3pDataCall read and change single bits through IsFlag and SetFlag. Encode and Decode write
 * and read the record in a layout chosen by recVersion. Decode must follow every version branch of
 * Encode so both sides agree on field order. GetKey builds the lookup key from Id through MakeKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class MelderiaSu : MelderiaUnitRecord
    {
        /// <summary>
        /// Returned by GetRecordType.
        /// </summary>
        public const int RECORD_TYPE = 1;

        public int MultiGroupId;
        public int EmergencyRevertGroupId;
        /// <summary>
        /// Written only for record versions below 3. Decode skips those four bytes rather than
        /// reading them into Esn.
        /// </summary>
        public uint Esn;
        /// <summary>
        /// Written and read as a string only from version 3. Its Length also feeds recLen.
        /// </summary>
        public String SerialNo = "";
        public ulong TimeStamp;
        /// <summary>
        /// Decode clears this list before refilling it from version 5 records, so it never mixes
        /// old and new ids.
        /// </summary>
        public List<int> RestrictedSites = new List<int>();

        /// <summary>
        /// The four bytes go on the wire one each, in the order msbHigh, msbLow, lsbHigh, lsbLow.
        /// msbHighFlags has no accessor here, so it only passes through Encode and Decode.
        /// </summary>
        private int msbHighFlags;
        private int msbLowFlags;
        private int lsbHighFlags;
        private int lsbLowFlags;
        

        // lsbLow
        private const int GPS_FLAG = 0x00000001;
        private const int TEXT_FLAG = 0x00000002;
        private const int SWA_FLAG = 0x00000004;
        private const int SWT_FLAG = 0x00000008;
        private const int NWA_FLAG = 0x00000010;
        private const int PCI_FLAG = 0x00000020;
        private const int PCR_FLAG = 0x00000040;
        private const int FCI_FLAG = 0x00000080;

        // lsbHigh
        private const int FCR_FLAG = 0x00000001;
        private const int NCI_FLAG = 0x00000002;
        private const int CAI_FLAG = 0x00000004;
        private const int RCI_FLAG = 0x00000008;
        private const int RMI_FLAG = 0x00000010;
        private const int RMR_FLAG = 0x00000020;
        private const int DI_FLAG = 0x00000040;
        private const int DR_FLAG = 0x00000080;

        // msbLow
        private const int EMI_FLAG = 0x00000001;
        private const int EI_FLAG = 0x00000002;
        private const int ER_FLAG =0x00000004;
        private const int ENABLE_3P_DATA_CALLS = 0x00000008;

        /// <summary>
        /// Each accessor pins one constant to one field. Bit values repeat across groups (ER_FLAG
        /// and SWA_FLAG are both 0x04), so pairing a constant with the wrong field changes a
        /// different flag.
        /// </summary>
        public bool IsEr()
        {
            return IsFlag(msbLowFlags, ER_FLAG);
        }

        public void SetEr(bool val)
        {
            msbLowFlags = SetFlag(msbLowFlags, ER_FLAG, val);
        }

        /// <summary>
        /// Property form of the same bit logic, on bit 0x08 of msbLowFlags.
        /// </summary>
        public bool Enable3pDataCall
        {
            get { return IsFlag(msbLowFlags, ENABLE_3P_DATA_CALLS); }
            set { msbLowFlags = SetFlag(msbLowFlags, ENABLE_3P_DATA_CALLS, value); }
        }



        public bool IsEi()
        {
            return IsFlag(msbLowFlags, EI_FLAG);
        }

        public void SetEi(bool val)
        {
            msbLowFlags = SetFlag(msbLowFlags, EI_FLAG, val);
        }

        public bool IsEmi()
        {
            return IsFlag(msbLowFlags, EMI_FLAG);
        }

        public void SetEmi(bool val)
        {
            msbLowFlags = SetFlag(msbLowFlags, EMI_FLAG, val);
        }


        public bool IsDr()
        {
            return IsFlag(lsbHighFlags, DR_FLAG );
        }

        public void SetDr(bool val)
        {
            lsbHighFlags = SetFlag(lsbHighFlags, DR_FLAG , val);
        }


        public bool IsDi()
        {
            return IsFlag(lsbHighFlags, DI_FLAG );
        }

        public void SetDi(bool val)
        {
            lsbHighFlags = SetFlag(lsbHighFlags, DI_FLAG , val);
        }


        public bool IsRmr()
        {
            return IsFlag(lsbHighFlags, RMR_FLAG);
        }

        public void SetRmr(bool val)
        {
            lsbHighFlags = SetFlag(lsbHighFlags, RMR_FLAG, val);
        }


        public bool IsRmi()
        {
            return IsFlag(lsbHighFlags, RMI_FLAG);
        }

        public void SetRmi(bool val)
        {
            lsbHighFlags = SetFlag(lsbHighFlags, RMI_FLAG, val);
        }


        public bool IsRci()
        {
            return IsFlag(lsbHighFlags, RCI_FLAG);
        }

        public void SetRci(bool val)
        {
            lsbHighFlags = SetFlag(lsbHighFlags, RCI_FLAG, val);
        }


        public bool IsCai()
        {
            return IsFlag(lsbHighFlags, CAI_FLAG);
        }

        public void SetCai(bool val)
        {
            lsbHighFlags = SetFlag(lsbHighFlags, CAI_FLAG, val);
        }

        public bool IsNci()
        {
            return IsFlag(lsbHighFlags, NCI_FLAG);
        }

        public void SetNci(bool val)
        {
            lsbHighFlags = SetFlag(lsbHighFlags, NCI_FLAG, val);
        }

        public bool IsFcr()
        {
            return IsFlag(lsbHighFlags, FCR_FLAG);
        }

        public void SetFcr(bool val)
        {
            lsbHighFlags = SetFlag(lsbHighFlags, FCR_FLAG, val);
        }


        public bool IsFci()
        {
            return IsFlag(lsbLowFlags, FCI_FLAG);
        }

        public void SetFci(bool val)
        {
            lsbLowFlags = SetFlag(lsbLowFlags, FCI_FLAG, val);
        }


        public bool IsPcr()
        {
            return IsFlag(lsbLowFlags, PCR_FLAG);
        }

        public void SetPcr(bool val)
        {
            lsbLowFlags = SetFlag(lsbLowFlags, PCR_FLAG, val);
        }


        public bool IsPci()
        {
            return IsFlag(lsbLowFlags, PCI_FLAG);
        }

        public void SetPci(bool val)
        {
            lsbLowFlags = SetFlag(lsbLowFlags, PCI_FLAG, val);
        }


        public bool IsNwa()
        {
            return IsFlag(lsbLowFlags, NWA_FLAG);
        }

        public void SetNwa (bool val)
        {
            lsbLowFlags = SetFlag(lsbLowFlags, NWA_FLAG, val);
        }


        public bool IsSwt()
        {
            return IsFlag(lsbLowFlags, SWT_FLAG);
        }

        public void SetSwt (bool val)
        {
            lsbLowFlags = SetFlag(lsbLowFlags, SWT_FLAG, val);
        }


        public bool IsSwa ()
        {
            return IsFlag(lsbLowFlags, SWA_FLAG);
        }

        public void SetSwa (bool val)
        {
            lsbLowFlags = SetFlag(lsbLowFlags, SWA_FLAG, val);
        }

        public bool IsText()
        {
            return IsFlag(lsbLowFlags, TEXT_FLAG);
        }

        public void SetText (bool val)
        {
            lsbLowFlags = SetFlag(lsbLowFlags, TEXT_FLAG, val);
        }

        public bool IsGps()
        {
            return IsFlag(lsbLowFlags, GPS_FLAG);
        }

        public void SetGps (bool val)
        {
            lsbLowFlags = SetFlag(lsbLowFlags, GPS_FLAG, val);
        }

        /// <summary>
        /// True only when every bit of flag is set in flags. With single-bit constants this is a
        /// plain bit test: flags 0x05 and flag 0x04 give 0x04 == 0x04, so true.
        /// </summary>
        private bool IsFlag(int flags, int flag)
        {
            return ((flags & flag) == flag);
        }

        /// <summary>
        /// Returns the new value instead of changing a field, so callers must assign it back.
        /// Example: flags 0x05, flag 0x04 and val false give 0x05 &amp; ~0x04 = 0x01.
        /// </summary>
        private int SetFlag (int flags, int flag, bool val)
        {
            if (val)
            {
                flags |= flag;
            }
            else
            {
                flags &= ~flag;
            }

            return flags;
        }

        public override void Encode(Stream s)
        {
            // The 3, 5 and 8 match the three-byte MultiGroupId, the four flag bytes plus a zero
            // byte, and the eight-byte TimeStamp written below. With SerialNo "AB12" the base
            // value is 1 + 4 + 3 + 5 + 8 = 21.
            recLen = 1 + SerialNo.Length + 3 + 5 + 8;
            // Version 1 adds one byte, matching the Priority byte written only for that version.
            // Version 2 adds two.
            if (recVersion == 1)
            {
                recLen += 1;
            }

            if (recVersion == 2)
            {
                recLen += 2;
            }

            // recLen is set before base.Encode is called, so the base class sees the final value.
            base.Encode(s);
            if (recVersion < 3)
            {
                // Versions before 3 write a four-byte ESN in place of the serial string.
                ByteShift.PutUIntInBuff(Esn, s, ProcType.BigEndian);
            }
            if (recVersion >= 3)
            {
                StringByteShift.PutString(SerialNo, s);
            }
            ByteShift.PutUint24InBuf(MultiGroupId, s);

            if (recVersion == 1)
            {
                s.WriteByte((byte)Priority);
            }

            s.WriteByte((byte)msbHighFlags);
            s.WriteByte((byte)msbLowFlags);
            s.WriteByte((byte)lsbHighFlags);
            s.WriteByte((byte)lsbLowFlags);
            // Zero byte after the four flag bytes; Decode reads and discards it.
            s.WriteByte(0);

            // TimeStamp is written as eight bytes, big-endian.
            ByteShift.PutULongInBuff(s, TimeStamp, ProcType.BigEndian);
            if (recVersion >= 4)
            {
                // Present only from version 4. Decode leaves EmergencyRevertGroupId unchanged for
                // older records.
                ByteShift.PutUint24InBuf(EmergencyRevertGroupId, s);
            }

            // The restricted site list is written only from version 5, matching Decode; each id
            // and the count are truncated to one byte.
            if (recVersion >= 5)
            {
                s.WriteByte((byte)RestrictedSites.Count);
                foreach (int siteId in RestrictedSites)
                {
                    s.WriteByte((byte)siteId);
                }
            }
        }

        public override void Decode(Stream s)
        {
            // base.Decode runs first, and every branch below then tests recVersion.
            base.Decode(s);
            if (recVersion < 3)
            {
                // Versions below 3 carry the four-byte ESN. It is skipped by moving Position,
                // which needs a seekable stream and leaves Esn at its old value.
                s.Position += 4;
            }
            else
            {
                SerialNo = StringByteShift.GetString(s);
            }
                MultiGroupId = ByteShift.GetUint24FromBuf(s);
            if (recVersion == 1)
            {
                Priority = s.ReadByte();
            }

            msbHighFlags = s.ReadByte();
            msbLowFlags = s.ReadByte();
            lsbHighFlags = s.ReadByte();
            lsbLowFlags = s.ReadByte();
            // Discards the zero byte written after the flags.
            s.ReadByte();

            TimeStamp = ByteShift.GetULongFromBuff(s, ProcType.BigEndian);
            if (recVersion >= 4)
            {
                EmergencyRevertGroupId = ByteShift.GetUint24FromBuf(s);
            }

            if (recVersion >= 5)
            {
                RestrictedSites.Clear();
                // The count byte drives the loop: a count of 3 reads three more bytes as site ids.
                // A count of 0, or -1 at end of stream, adds none.
                int num = s.ReadByte();
                while(num-- > 0)
                {
                    RestrictedSites.Add(s.ReadByte());
                }
            }
        }

        public override string GetKey()
        {
            return MakeKey(Id);
        }

        public override int GetRecordType()
        {
            return RECORD_TYPE;
        }

        public override ulong GetTimeStamp()
        {
            return TimeStamp;
        }

        /// <summary>
        /// Static so callers can build the same key from an id without a record. For example, id 42
        /// gives "SU_42".
        /// </summary>
        public static string MakeKey(int id)
        {
            return "SU_" + id;
        }

    }
}
