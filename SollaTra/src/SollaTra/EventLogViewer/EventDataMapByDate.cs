using System;
using System.Collections.Generic;
using System.IO;
using NnmMessaging.EventLog;

namespace SollaTra.EventLogViewer
{
    /// <summary>
    /// Maps event timestamps to byte offsets in an event log stream, so a date range can be found
    /// with a binary search. The binary search follows the list's order: ascending dates, or
    /// descending ones while the map is reversed.
    /// </summary>
    public class EventDataMapByDate : EventDataMap
    {
        #region Fields
        /// <summary>
        /// List of where items are in the source file
        /// (positioned by time, not source file byte position)
        /// </summary>
        private List<DataMapItem<DateTime>> dateItemList = new List<DataMapItem<DateTime>>();

        private long totalBytes;
        private DateTime lastIndexedDt = DateTime.MinValue;
        private bool isDateKeyOutOfOrder = false;
        private MelderiaEventFactory parser;
        #endregion Fields

        public override int MapLength
        {
            get { return dateItemList.Count; }
        }

        public List<DataMapItem<DateTime>> DateItemList
        {
            get { return dateItemList; }
        }

        public long TotalBytes
        {
            get { return totalBytes; }
        }

        #region Ctor
        public EventDataMapByDate(bool isReversed) : base(isReversed) { }

        public EventDataMapByDate(List<DataMapItem<DateTime>> dateItemList, bool isReversed)
            : base(isReversed)
        {
            // The list is kept by reference, not copied, so this map and the caller share it.
            this.dateItemList = dateItemList;
        }
        #endregion Ctor

        #region Functions
        public void MapFilePath(string path)
        {
            if (File.Exists(path))
            {
                // The stream is not closed if MapStream throws.
                FileStream fs = File.OpenRead(path);
                MapStream(fs);
                fs.Close();
            }
        }
        public void MapBytes(byte[] buffer)
        {
            MemoryStream ms = new MemoryStream(buffer);
            MapStream(ms);
            ms.Close();
        }
        public void MapStream(Stream s)
        {
            // Each mapping call starts a fresh index, so remapping never keeps entries from an
            // earlier file.
            dateItemList = new List<DataMapItem<DateTime>>();

            totalBytes = s.Length;

            broadcastIndexingStarted("Indexing Data...", totalBytes);

            // The file header picks the parser of the log's encoder version; a version no parser
            // knows leaves the map empty. The loop relies on every call moving Position forward,
            // or it would never end.
            parser = MelderiaEventFactoryFactory.GetEventParser(s);
            while (parser != null && s.Position < s.Length)
            {
                mapStreamAtCurrPos(s);
            }

            // Sorting is done only when an out-of-order timestamp was seen, which skips the sort
            // for logs that are already in time order. isDateKeyOutOfOrder and lastIndexedDt are
            // not reset between calls, so a second MapStream can sort when it does not need to.
            if (isDateKeyOutOfOrder)
            {//sort again if data was put in out of order
                sortData();
            }

            // Reversing is done after sorting, so a reversed map is in descending date order.
            if (isReversed)
            {//display report backwards
                dateItemList.Reverse();
            }

            broadcastIndexingCompleted();
        }

        protected void sortData()
        {
            broadcastSortingStarted();
            dateItemList.Sort();
            broadcastSortingCompleted();
        }

        protected void mapStreamAtCurrPos(Stream s)
        {
            long startPos = s.Position;
            // startPos points at the record (or at bytes the parser skips before it), which is
            // what later reads seek to.
            MelderiaEvent e = parser.DecodeEvent(s);
            if (e != null)
            {//decode occurred without exceptions
                DateTime dt = DateTime.MinValue;
                try
                {
                    dt = NnmMessaging.Util.DateTimeHelper.JavaTimeToDateTime(e.TimeStamp);
                    // The entry is added before the order check, so even the first out-of-order
                    // record is covered by the later sort.
                    dateItemList.Add(new DataMapItem<DateTime>(dt, startPos));
                    
                    if (dt < lastIndexedDt)
                        isDateKeyOutOfOrder = true;//dates put in out of order

                    lastIndexedDt = dt;
                }
                catch (Exception)
                { }
            }
            // Reports the bytes actually used, prefix included, so the sum of these reports
            // reaches totalBytes.
            broadcastItemsIndexed(s.Position - startPos);
        }

        /// <summary>
        /// reverse the ordering of the scope
        /// </summary>
        public override void Reverse()
        {
            broadcastIndexingStarted("Changing Sort Order...", 1);
            dateItemList.Reverse();
            broadcastItemsIndexed(1);
            // Keeps the flag in step with the list order, so a later GetSubMap builds its map in
            // the same direction.
            isReversed = !isReversed; //update reversed flag if called manually
            broadcastIndexingCompleted();
        }

        /// <summary>
        /// Turns a date range into inclusive list indexes. It returns false only when the range
        /// starts after the last entry. For example, with dates [1,3,5] and the range 2..4, the start
        /// is the insertion point 1 and the end is insertion point 2 minus 1, which is index 1. A
        /// reversed map is searched in descending order, so its range starts at endDt.
        /// </summary>
        private bool getStartEndDtIndexes(DateTime startDt, DateTime endDt, out int startIndex, out int endIndex)
        {
            bool retVal = true;
            startIndex = 0;
            endIndex = 0;
            IComparer<DataMapItem<DateTime>> order = Comparer<DataMapItem<DateTime>>.Default;
            if (isReversed)
            {
                order = Comparer<DataMapItem<DateTime>>.Create((a, b) => b.CompareTo(a));
                DateTime first = endDt;
                endDt = startDt;
                startDt = first;
            }

            try
            {
                startIndex = dateItemList.BinarySearch(new DataMapItem<DateTime>(startDt, 0), order);
                if (startIndex < 0) //binarysearch returns complement if not found
                    startIndex = ~startIndex; //complement should be the next item index

                endIndex = dateItemList.BinarySearch(new DataMapItem<DateTime>(endDt, 0), order);
                if (endIndex < 0) //binarysearch returns complement if not found
                {
                    endIndex = ~endIndex;
                    endIndex = endIndex - 1; //complement should be the next item index-1
                    // When endDt falls before every entry, endIndex stays at -1 while
                    // startIndex is 0, so the result is empty.
                    if (endIndex < -1) endIndex = -1; //ensure not to go below minus one
                }

                if (startIndex >= dateItemList.Count)
                {//clamp range to the last item if out of range
                    // On an empty list this gives -1. GetBytePositionsInRange then adds nothing,
                    // and GetSubMap skips building a map.
                    startIndex = dateItemList.Count - 1;
                    retVal = false;//returned items are out of range
                }
                if (endIndex >= dateItemList.Count)
                {//clamp range to the last item if out of range
                    endIndex = dateItemList.Count - 1;
                }
            }
            catch (Exception ex) { Console.WriteLine(ex); }
            return retVal;
        }
        public List<DataMapItem<DateTime>> GetBytePositionsInRange(DateTime startDt, DateTime endDt)
        {
            List<DataMapItem<DateTime>> startEndDtList = new List<DataMapItem<DateTime>>();

            int startIndex = 0;
            int endIndex = 0;
            
            //get binary search indexes for range datetimes
            getStartEndDtIndexes(startDt, endDt, out startIndex, out endIndex);

            // Also guards against an inverted range. When startDt is after endDt, endIndex ends up
            // below startIndex and the result is empty.
            if (startIndex >= 0 && endIndex >= startIndex)
            {
                startEndDtList.AddRange(dateItemList.GetRange(startIndex, endIndex - startIndex + 1));
            }

            return startEndDtList;
        }

        public List<DataMapItem<DateTime>> GetAllBytePositions()
        {
            // Returns the live list, not a copy, so a caller's changes affect this map.
            return dateItemList;
        }

        public override Dictionary<int, long> GetBytePositions(int startIndex, int length)
        {
            Dictionary<int, long> bytePosDict = new Dictionary<int, long>();
            //Get requested portion
            int endIndex = startIndex + length - 1;
            // Only the end is clamped. A negative or too-large startIndex is not checked here.
            if (endIndex >= dateItemList.Count)
                endIndex = dateItemList.Count - 1;

            for (int i = startIndex; i <= endIndex; i++)
                bytePosDict.Add(i,dateItemList[i].BytePos);

            return bytePosDict;
        }

        public EventDataMapByDate GetSubMap(DateTime startDt, DateTime endDt)
        {
            EventDataMapByDate subMap = null;
            
            try
            {
                int startIndex = 0;
                int endIndex = 0;
                
                //get binary search indexes for range datetimes
                if(getStartEndDtIndexes(startDt, endDt, out startIndex, out endIndex))
                {//items are in range
                    // When this check fails, subMap stays null even though the range was reported
                    // as valid.
                    if (startIndex < dateItemList.Count && endIndex < dateItemList.Count)
                    {
                        List<DataMapItem<DateTime>> subMapList = new List<DataMapItem<DateTime>>();
                        broadcastIndexingStarted("Changing Scope...", ((endIndex - startIndex) + 1));
                        for (int i = startIndex; i <= endIndex; i++)
                        {
                            subMapList.Add(dateItemList[i]);
                            broadcastItemsIndexed(1);
                        }
                        subMap = new EventDataMapByDate(subMapList, isReversed);
                        broadcastIndexingCompleted();
                    }
                }
                else
                {
                    // A start beyond the last date gives an empty map rather than null.
                    subMap = new EventDataMapByDate(isReversed);
                }
            }
            catch (Exception ex) { Console.WriteLine(ex); }

            return subMap;
        }
        #endregion Functions

    }
}
