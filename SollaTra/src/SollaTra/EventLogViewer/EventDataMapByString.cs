/*
 * Builds a string-ordered index over an event log stream. MapStream visits the records named by a
 * date-ordered list and decodes each one. For each record it stores the subclass's string key with
 * the record's byte position and its index in the date list. It then sorts the list and, if
 * isReversed is set, reverses it. MapLength and GetBytePositions read that list, so they reflect
 * only records mapped so far.
 */
using System;
using System.Collections.Generic;
using System.IO;

using NnmMessaging.EventLog;

namespace SollaTra.EventLogViewer
{
    public abstract class EventDataMapByString : EventDataMap
    {
        public List<DataMapItemWOrigIndex<string>> StringItemList
        {
            get
            {
                return itemList;
            }
        }
        private List<DataMapItemWOrigIndex<string>> itemList = new List<DataMapItemWOrigIndex<string>>();
        /// <summary>
        /// Chosen from the stream in MapStream and reused for every record.
        /// </summary>
        private MelderiaEventFactory parser;

        public EventDataMapByString(bool isReversed) : base(isReversed)
        {
        }

        protected abstract string getStringValueFromEvent(MelderiaEvent ne);

        protected void sortData()
        {
            broadcastSortingStarted();
            itemList.Sort();
            broadcastSortingCompleted();
        }

        public void MapStream(Stream s, List<DataMapItem<DateTime>> dateItemList)
        {
            // The progress total is the number of dates. One item is counted per position visited,
            // whether or not the record decodes.
            broadcastIndexingStarted("Indexing Data...", dateItemList.Count);

            if (s != null)
            {
                parser = MelderiaEventFactoryFactory.GetEventParser(s);
                // itemList is not cleared here, so a second call adds to the entries of the first.
                for (int i = 0; i < dateItemList.Count; i++)
                {
                    s.Seek(dateItemList[i].BytePos, SeekOrigin.Begin);
                    mapStreamAtCurrPos(s, i);
                    broadcastItemsIndexed(1);
                }
            }

            // Runs even for a null stream, so the sorting and completion events still fire.
            sortData();
            if (isReversed)
            {
                // The sorted order is flipped to give the reversed order.
                itemList.Reverse();
            }
            broadcastIndexingCompleted();
        }

        /// <summary>
        /// Decodes the record at the current position with the parser of the file header. Events
        /// that fail to decode or to extract are skipped, so MapLength can be smaller than the date
        /// count.
        /// </summary>
        protected void mapStreamAtCurrPos(Stream s, int origIndex)
        {
            long itemStart = s.Position;
            // Reset so no decoder state from the previously visited record carries into this one.
            parser.ResetState();
            MelderiaEvent ne = parser.DecodeEvent(s);
            if (ne != null)
            {
                try
                {
                    itemList.Add(new DataMapItemWOrigIndex<string>(getStringValueFromEvent(ne), itemStart, origIndex));
                }
                catch (Exception)
                {
                }
            }
        }

        public override void Reverse()
        {
            // Flips the existing order without sorting again and reports it as a one-step indexing
            // run.
            broadcastIndexingStarted("Changing Sort Order...", 1);
            itemList.Reverse();
            isReversed = !isReversed;
            broadcastItemsIndexed(1);
            broadcastIndexingCompleted();
        }

        public override int MapLength
        {
            get
            {
                return itemList.Count;
            }
        }

        public override Dictionary<int, long> GetBytePositions(int startIndex, int length)
        {
            Dictionary<int, long> ret = new Dictionary<int, long>();

            // The end is clamped to the last item. With startIndex 8, length 5 and 10 items,
            // endIndex is 12, cut to 9, so keys 8 and 9 are returned. A startIndex at or past the
            // count, or a length of 0, gives an empty dictionary.
            int endIndex = startIndex + length - 1;
            if (endIndex >= itemList.Count)
            {
                endIndex = itemList.Count - 1;
            }

            for (int i = startIndex; i <= endIndex; i++)
            {
                ret.Add(i, itemList[i].BytePos);
            }
            return ret;
        }
    }
}
