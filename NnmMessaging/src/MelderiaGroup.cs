/*
 * Group unit records: MelderiaGroup, record type 2, adds an 8-byte big-endian timestamp after the
 * common unit fields and uses "GROUP_" plus the id as its key; MelderiaPrimaryGroup is the same
 * record with type 3.
 */
using System.IO;
using NnmMessaging;

namespace NnmMessaging
{
    public class MelderiaGroup : MelderiaUnitRecord
    {
        public const int RECORD_TYPE = 2;

        public ulong TimeStamp = 0;

        public override void Encode(Stream s)
        {
            // Tells base.Encode to count the 8 timestamp bytes in the record length it writes.
            recLen = 8;
            base.Encode(s);
            Trident.ByteShift.PutULongInBuff(s, TimeStamp, Trident.ProcType.BigEndian);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            TimeStamp = Trident.ByteShift.GetULongFromBuff(s, Trident.ProcType.BigEndian);
        }

        public override string GetKey()
        {
            return MelderiaGroup.MakeKey(Id);
        }

        public override int GetRecordType()
        {
            return MelderiaGroup.RECORD_TYPE;
        }

        public override ulong GetTimeStamp()
        {
            return TimeStamp;
        }

        public static string MakeKey(int id)
        {
            return "GROUP_" + id;
        }
    }

    public class MelderiaPrimaryGroup : MelderiaGroup
    {
        /// <summary>
        /// new only hides the base constant; the GetRecordType override is what makes base.Encode
        /// write 3, while GetKey still gives "GROUP_" plus the id, the same key as a plain group.
        /// </summary>
        public new const int RECORD_TYPE = 3;

        public override int GetRecordType()
        {
            return MelderiaPrimaryGroup.RECORD_TYPE;
        }
    }
}
