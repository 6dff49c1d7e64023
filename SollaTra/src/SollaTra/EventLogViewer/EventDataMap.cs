/*
 * Abstract base for indexes that put event-log records in a sort order and map each position in
 * that order to the record's byte offset in the log stream. Subclasses fill the map, report
 * progress through the protected broadcast helpers and flip the order with Reverse; isReversed
 * holds the current direction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SollaTra.EventLogViewer
{
    public abstract class EventDataMap
    {
        public abstract int MapLength
        {
            get;
        }

        protected bool isReversed;

        public EventDataMap(bool isReversed)
        {
            this.isReversed = isReversed;
        }
        /// <summary>
        /// Keys are map positions from startIndex onward; values are byte offsets in the stream.
        /// </summary>
        public abstract Dictionary<int, long> GetBytePositions(int startIndex, int length);
        public abstract void Reverse();

        // protected convenience functions
        protected void broadcastIndexingStarted(string title, long totalItemsToIndex)
        {
            IndexingStarted?.Invoke(this, new IndexingStartEventArgs(title, totalItemsToIndex));
        }

        protected void broadcastItemsIndexed(long totalNewItemsIndexed)
        {
            ItemIndexed?.Invoke(this, new ItemsIndexedEventArgs(totalNewItemsIndexed));
        }

        /// <summary>
        /// Public, unlike the other helpers, so code outside the subclass can also signal
        /// completion.
        /// </summary>
        public void broadcastIndexingCompleted()
        {
            IndexingCompleted?.Invoke(this, EventArgs.Empty);
        }

        protected void broadcastSortingStarted()
        {
            SortingStarted?.Invoke(this, EventArgs.Empty);
        }

        protected void broadcastSortingCompleted()
        {
            SortingCompleted?.Invoke(this, EventArgs.Empty);
        }

        public event IndexingStartHandler IndexingStarted;
        public event ItemIndexedHandler ItemIndexed;
        public event EventHandler IndexingCompleted;
        public event EventHandler SortingStarted;
        public event EventHandler SortingCompleted;
    }
}
