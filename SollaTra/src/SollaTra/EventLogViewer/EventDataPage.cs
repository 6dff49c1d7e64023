using System.Collections.Generic;

using NnmMessaging.EventLog;

namespace SollaTra.EventLogViewer
{
    /// <summary>
    /// One page of decoded events, keyed by row index, as EventDataMgr caches them.
    /// </summary>
    public class EventDataPage
    {
        private Dictionary<int, MelderiaEvent> events;
        private int lowestIndex;
        private int highestIndex;

        public int LowestIndex
        {
            get { return lowestIndex; }
        }

        public int HighestIndex
        {
            get { return highestIndex; }
        }

        public EventDataPage(Dictionary<int, MelderiaEvent> events, int lowestIndex, int highestIndex)
        {
            this.events = events;
            this.lowestIndex = lowestIndex;
            this.highestIndex = highestIndex;
        }

        public bool IsRowCached(int rowIndex)
        {
            return events.ContainsKey(rowIndex);
        }

        /// <summary>
        /// Null when the row is not on this page.
        /// </summary>
        public MelderiaEvent GetEventAtIndex(int rowIndex)
        {
            MelderiaEvent evt = null;
            events.TryGetValue(rowIndex, out evt);
            return evt;
        }
    }
}
