/*
 * Lists site ids to remove. Encode writes a one-byte count followed by each Tuuid in turn. Decode
 * reads the count and appends that many Tuuids to removeSites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmRemoveMultiSites : MelderiaNetMsg
    {
        public const int OP_CODE = 179;

        /// <summary>
        /// Decode appends without clearing, so any ids already in the list stay.
        /// </summary>
        public List<Tuuid> removeSites = new List<Tuuid>();

        public NnmRemoveMultiSites()
        {

        }

        public override void Encode(Stream s)
        {
            // The one-byte count, then 16 bytes per id.
            Len = 1 + (removeSites.Count * 16);
            base.Encode(s);
            // The count is cast to a byte, so the list must stay under 256 entries to match what
            // follows. For example, 3 sites give Len 1 + 48 = 49.
            s.WriteByte((byte)removeSites.Count);

            foreach (Tuuid uuid in removeSites)
            {
                uuid.Encode(s);
            }
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            int len = s.ReadByte();

            for (int i = 0; i < len; i++)
            {
                Tuuid uuid = new Tuuid();
                uuid.Decode(s);
                removeSites.Add(uuid);
            }
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }

    }
}
