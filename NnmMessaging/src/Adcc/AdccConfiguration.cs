/*
 * Holds a set of settings, writes them to and reads them from a fixed binary layout, and converts
 * SUID pool text such as "1-6,10" to a list of ids and back. Encode and Decode must walk the
 * fields in the same order: version, authentication flag, a 16-bit pool count followed by 24-bit
 * ids, the farming flag and interval, three download flags, two ports, then the two call timers.
 * Decode reads the timers only when the stored version is at least the Version constant. The two
 * static helpers share the POOL_ID bounds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;


using NnmMessaging;
using Trident;


namespace NnmMessaging.Adcc
{
    public class AdccConfiguration
    {
        /// <summary>
        /// Written first by Encode; Decode compares the stored value with it to decide whether the
        /// two timer fields follow.
        /// </summary>
        public const ulong Version = 0x010000000010004BUL;

        public bool EnableUserAuthentication = false;     // Telecommand authentication.
        public bool EnableAirtimeFarming = true;
        public long AtrDownloadInterval = 60000;

        /// <summary>
        /// Each id is written as 24 bits; the POOL_ID bounds keep range-parsed ids inside that
        /// width, since 16776351 is below 2^24 (16777216).
        /// </summary>
        public List<int> SuidPool = new List<int>();

        public bool DeleteAirtimeFileAfterDownload = true;

        public bool EnableClientAtrDownload = true;
        public bool EnableClientAtrStreaming = true;
        public int ClientTcpControlPort = 10001;
        public int ClientUdpStartPort = 7700;

        /// <summary>
        /// Neither Encode nor Decode touches this field, so its value does not survive a round
        /// trip.
        /// </summary>
        public int GlobalTalkpathMax;

        public long PRIVATE_CALL_TIMER_MS = 5000;   //5 sec
        public long QUEUE_CALL_TIMEOUT_MS = 30000;  //30sec

        /// <summary>
        /// Inclusive bounds used by GetIntegerRange; values outside them are dropped without an
        /// error.
        /// </summary>
        public static int POOL_ID_MIN_VAL = 1;
        public static int POOL_ID_MAX_VAL = 16776351;


        public void Encode(Stream os)
        {
            ByteShift.PutUint64(Version, os);
            os.WriteByte((byte)(EnableUserAuthentication ? 1 : 0));

            // The count comes before the entries so Decode knows how many 24-bit values to read.
            ByteShift.PutUint16(SuidPool.Count, os);

            foreach (int s in SuidPool)
            {
                ByteShift.PutUint24InBuf(s, os);
            }

            os.WriteByte((byte)(EnableAirtimeFarming ? 1 : 0));
            ByteShift.PutUint32(AtrDownloadInterval, os);
            os.WriteByte((byte)(DeleteAirtimeFileAfterDownload ? 1 : 0));
            os.WriteByte((byte)(EnableClientAtrDownload ? 1 : 0));
            os.WriteByte((byte)(EnableClientAtrStreaming ? 1 : 0));
            ByteShift.PutUint16(ClientTcpControlPort, os);
            ByteShift.PutUint16(ClientUdpStartPort, os);
            ByteShift.PutUint32(PRIVATE_CALL_TIMER_MS, os);
            ByteShift.PutUint32(QUEUE_CALL_TIMEOUT_MS, os);
        }

        public void Decode(Stream ios)
        {
            ulong version = ByteShift.GetUint64(ios);

            // Any byte other than 1, including -1 at end of stream, reads as false; the same holds
            // for every flag below.
            EnableUserAuthentication =  (ios.ReadByte() == 1 ? true : false);

            int count = ByteShift.GetUint16(ios);

            for (int i = 0; i < count; ++i)
            {
                // Ids are appended to whatever SuidPool already holds, so decoding into an
                // instance that already has ids keeps them.
                SuidPool.Add(ByteShift.GetUint24FromBuf(ios));
            }

            EnableAirtimeFarming = (ios.ReadByte() == 1 ? true : false);
            AtrDownloadInterval = ByteShift.GetUint32(ios);

            DeleteAirtimeFileAfterDownload = (ios.ReadByte() == 1 ? true : false);
            EnableClientAtrDownload = (ios.ReadByte() == 1 ? true : false);
            EnableClientAtrStreaming = (ios.ReadByte() == 1 ? true : false);
            ClientTcpControlPort = ByteShift.GetUint16(ios);
            ClientUdpStartPort = ByteShift.GetUint16(ios);

            // When the stored version is lower than Version, the stream is not read further and
            // both timers keep their current values.
            if (version >= Version)
            {
                PRIVATE_CALL_TIMER_MS = ByteShift.GetUint32(ios);
                QUEUE_CALL_TIMEOUT_MS = ByteShift.GetUint32(ios);
            }
        }

        /// <summary>
        /// Converts a number range to a list
        /// 
        /// Like: 1-6,10,19,20-23
        /// To: 1,2,3,4,5,6,10,19,20,21,22,23
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static List<int> GetIntegerRange(string s)
        {
            List<int> list = new List<int>();

            // An empty string returns an empty list without parsing; a part that is not an integer
            // makes int.Parse throw.
            if (s.Length > 0)
            {
                String[] ranges = s.Split(',');
                String[] range2;
                int idx, idx2;
                int idToInt;

                foreach (String rg in ranges)
                {
                    //If it is a range. Example: 23-33
                    if (rg.Contains("-"))
                    {
                        // we can add it on our list.
                        range2 = rg.Split('-');

                        // The bounds are tested on every step, so a range whose end is above
                        // POOL_ID_MAX_VAL or whose start is below POOL_ID_MIN_VAL adds nothing:
                        // "1-3" gives 1,2,3, while "0-3" and the reversed "5-2" give none.
                        for (idx = int.Parse(range2[0]), idx2 = int.Parse(range2[1]); (idx <= idx2) && (idx2 <= POOL_ID_MAX_VAL) && (idx >= POOL_ID_MIN_VAL); idx++)
                        {
                            list.Add(idx);
                        }
                    }
                    //If it is a single value
                    else
                    {
                        // Out-of-range single values are skipped, and ids repeated across parts
                        // are kept as duplicates.
                        idToInt = int.Parse(rg);

                        //Verifies if it is a single value number
                        if ((idToInt <= POOL_ID_MAX_VAL) && (idToInt >= POOL_ID_MIN_VAL))
                        {
                            list.Add(idToInt);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Converts the list to a grouped range of numbers.
        /// 
        /// List: 1,2,3,4,5,6,10,19,20,21,22,23
        /// To: 1-6,10,19-23
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static String GetRangeString(List<int> list)
        {
            StringBuilder sb = new StringBuilder();
            // Sorts the caller's list in place, so the caller sees it reordered afterwards.
            list.Sort();

            // Counts consecutive successors since the current run began; a positive count makes a
            // break or the end of the list close the run with a dash.
            int repeating = 0;
            bool added = false;

            for (int i = 0; i < list.Count; i++)
            {

                // The first element starts the output; an empty list returns an empty string.
                if (!added)
                {
                    sb.Append(list[i]);
                    added = true;
                }
                else
                {
                    //Found a number out of the sequence. (break in the sequence).
                    if (list[i] - 1 != list[i - 1])
                    {
                        //Adds a dash caracterizing a sequence. like: 23-30
                        if (repeating > 0)
                        {
                            // Trace [1,2,3,5]: 2 and 3 raise repeating to 2, then 5 breaks the run
                            // and appends "-3" and ",5" for "1-3,5"; an equal pair such as [3,3]
                            // also counts as a break and gives "3,3".
                            sb.Append("-" + list[i - 1]);
                            repeating = 0;
                        }

                        //Starts a new sequence.
                        sb.Append("," + list[i]);
                    }

                    // Found the end of the list. 
                    else if (i == list.Count - 1)
                    {
                        //Adds a dash caracterizing a sequence. like: 23-30
                        if (repeating > 0)
                        {
                            // Reached only when the last element continues a run: [1,2,3] gives
                            // "1-3", but a two-number run at the end, such as [4,5], leaves
                            // repeating at 0 and gives "4,5".
                            sb.Append("-" + list[i]);
                        }
                        else
                        {
                            sb.Append("," + list[i]);
                        }
                    }
                    else
                    {
                        repeating++;
                    }
                }
            }
            return sb.ToString();
        }

    }
}
