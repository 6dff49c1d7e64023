/*
 * Common part of unit records such as subscribers and groups. Encode writes a record-type byte, a
 * big-endian 16-bit length, a version byte, a 24-bit id, alias, notes, two flag bytes and, from
 * version 2 on, a priority byte, then a subclass appends its own fields. Decode starts after the
 * type byte, which ParseRecords reads to choose the class, so Encode and Decode are not exact
 * mirrors.
 */
using System.IO;
using System.Collections.Generic;

namespace NnmMessaging
{
    public abstract class MelderiaUnitRecord
    {
        public int Id = 0;
        public string Alias = "";
        public string Notes = "";
        /// <summary>
        /// Number of bytes a subclass adds after the common fields; subclasses set it before
        /// calling base.Encode.
        /// </summary>
        protected int recLen = 0;
        public int recVersion = 5;
        public int msbUnitFlags = 0;
        public int lsbUnitFlags = 0;
        private const int DISABLED_FLAG = 1;

        public int Priority = 0;

        public bool IsDisabled()
        {
            // Bit 0 of the low flag byte marks the record disabled, e.g. 0x05 is disabled and 0x04
            // is not.
            return (lsbUnitFlags & 1) == 1;
        }

        public void SetDisabled(bool val)
        {
            if (val)
            {
                lsbUnitFlags |= 1;
            }
            else
            {
                // Clears only bit 0, leaving the other flag bits as they were.
                lsbUnitFlags &= ~1;
            }
        }

        public abstract string GetKey();
        public abstract int GetRecordType();
        public abstract ulong GetTimeStamp();

        public virtual void Encode(Stream s)
        {
            s.WriteByte((byte)GetRecordType());
            // This local shadows the field; e.g. a group (recLen 8) with alias "A" and empty notes
            // gives 4 + 1 + 1 + 0 + 2 + 8 = 16.
            int recLen = 4 + Alias.Length + 1 + Notes.Length + 2 + this.recLen;
            Trident.ByteShift.PutUShortInBuff((ushort)recLen, s, Trident.ProcType.BigEndian);
            s.WriteByte((byte)recVersion);
            Trident.ByteShift.PutUint24InBuf(Id, s);
            StringByteShift.PutSmallStringInBuf(Alias, s);
            StringByteShift.PutBigStringInBuf(Notes, s);
            s.WriteByte((byte)msbUnitFlags);
            s.WriteByte((byte)lsbUnitFlags);
            if (recVersion >= 2)
            {
                s.WriteByte((byte)Priority);
            }
        }

        public virtual void Decode(Stream s)
        {
            // The stored length is read and discarded; the fields are read one after another
            // instead.
            Trident.ByteShift.GetUShortFromBuff(s, Trident.ProcType.BigEndian);
            // Keeping the read version means a later Encode writes the same version and, from
            // version 2 on, the priority byte.
            int vers = recVersion = s.ReadByte();
            Id = Trident.ByteShift.GetUint24FromBuf(s);
            Alias = StringByteShift.GetSmallStringFromBuf(s);
            Notes = StringByteShift.GetBigStringFromBuf(s);
            msbUnitFlags = s.ReadByte();
            lsbUnitFlags = s.ReadByte();
            if (vers >= 2)
            {
                Priority = s.ReadByte();
            }
        }

        public static List<MelderiaUnitRecord> ParseRecords(byte[] recs)
        {
            MemoryStream s = new MemoryStream(recs);
            return ParseRecords(s);
        }

        public static List<MelderiaUnitRecord> ParseRecords(Stream s)
        {
            List<MelderiaUnitRecord> l = new List<MelderiaUnitRecord>();
            int ch;
            // Each pass reads one record-type byte; the loop ends only at end of stream.
            while ((ch = s.ReadByte()) != -1)
            {
                switch (ch)
                {
                    case 1:
                        MelderiaSu su = new MelderiaSu();
                        su.Decode(s);
                        if (su.Id <= 16776351)
                        {
                            l.Add(su);
                        }
                        break;
                    case 2:
                        MelderiaGroup gr = new MelderiaGroup();
                        gr.Decode(s);
                        l.Add(gr);
                        break;
                    case 3:
                        MelderiaPrimaryGroup rec = new MelderiaPrimaryGroup();
                        rec.Decode(s);
                        l.Add(rec);
                        break;
                    case 10:
                        // The all-call group is decoded only to move past it and is not added to
                        // the list.
                        MelderiaSiteAllCallGroup sac = new MelderiaSiteAllCallGroup();
                        sac.Decode(s);
                        break;
                    default:
                        // Any other type is skipped by reading its 16-bit length and then that
                        // many bytes.
                        int len = Trident.ByteShift.GetUShortFromBuff(s, Trident.ProcType.BigEndian);
                        s.Read(new byte[len], 0, len);
                        break;
                }
            }
            return l;
        }
    }
}
