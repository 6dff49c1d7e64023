/*
 * Holds one call's air-time data and parses packed record buffers. The byte-array constructor does
 * not fill its own fields; it decodes every record in the buffer into new instances collected in
 * atrRecs. ParseFiles separately reads a list of archive file names.
 */
using System.Collections.Generic;
using System.IO;
using Trident;


namespace NnmMessaging
{
	public class  MelderiaAirTimeRecord
	{
		public Tuuid CallId = new Tuuid();
		public int SourceId;
		public int TargetId;
		public int CallType;
		public int RepeaterId;
		public int RepeaterSlot;
		public long CallStartTime;
		public long CallEndTime;
		public int ShutdownReason;
		public string ErrorDescription = "";
		/// <summary>
		/// Because this is static, it holds the count read by the most recent ParseFiles call,
		/// shared across all instances.
		/// </summary>
		public static int noEntriees;

        public List<Keyups> keyups = new List<Keyups>(); // keyup entries from site controller  unitId followed by the timestamp when they keyed up
        public List<MelderiaAirTimeRecord> atrRecs = new List<MelderiaAirTimeRecord>();
        public List<int> emergencyDeclarers = new List<int>();
        public List <ArchiveFiles> af = new List<ArchiveFiles>();

        public MelderiaAirTimeRecord() { }
        public MelderiaAirTimeRecord(byte[] recs)
        {
            var ms = new MemoryStream(recs);
            // Records lie back to back with no leading count, so parsing runs until the buffer is
            // used up.
            while (ms.Position < ms.Length)
            {
                var r = new MelderiaAirTimeRecord();
                r.CallId.Decode(ms);
                r.SourceId = (int)ByteShift.GetUint32(ms);
                r.TargetId = (int)ByteShift.GetUint32(ms);

                r.CallType = ms.ReadByte();

                r.RepeaterId = ms.ReadByte();
                r.RepeaterSlot = ms.ReadByte();
                r.CallStartTime = (long)ByteShift.GetUint64(ms);
                r.CallEndTime = (long)ByteShift.GetUint64(ms);
                r.ShutdownReason = ms.ReadByte();
                // The error text has a one-byte length prefix, so it is at most 255 bytes long.
                int l =  ms.ReadByte();
                r.ErrorDescription = ByteShift.GetStringFromBuf(ms, 0, l, false);                

                // Each keyup entry that follows takes 12 bytes: a 32-bit unit id and then a 64-bit
                // time.
                int keyups = ByteShift.GetUint16(ms);
                for (int i = 0; i < keyups; i++)
                {
                    Keyups k = new Keyups();
                    k.UnitId = (int)ByteShift.GetUint32(ms);
                    k.KeyTime = (long)ByteShift.GetUint64(ms);
                    r.keyups.Add(k);
                }
                //emergency decs have additional unit ids. Get them.
                if (r.CallType == 6 || r.CallType == 7)
                {
                	// The count is one byte and each declarer id is 3 bytes, so a count of 2
                	// consumes 7 bytes in all.
                	int count = ms.ReadByte();
                	for (int i = 0; i < count; i++)
                	{
                	    r.emergencyDeclarers.Add(  ByteShift.GetUint24FromBuf(ms));
                	}
                }

                atrRecs.Add(r);
            }
		}

        public static List<ArchiveFiles> ParseFiles(byte[] recs)
        {
            var ms = new MemoryStream(recs);
            return ParseFiles(ms);
        }

        public static List<ArchiveFiles> ParseFiles(Stream s)
        {
            var l = new List<ArchiveFiles>();
            // The 16-bit count is stored but does not bound the loop; names are read until the
            // stream ends.
            noEntriees = ByteShift.GetUint16(s);
            while (s.Position != s.Length)
            {
                var u = new ArchiveFiles();

                u.fileName = StringByteShift.GetString(s);              
                l.Add(u);
            }
            return l;
        }
        public class ArchiveFiles
        {
            public string fileName = "";
        }
		


		public class Keyups
		{
            public int UnitId;
            public long KeyTime;
        }

    }
}
