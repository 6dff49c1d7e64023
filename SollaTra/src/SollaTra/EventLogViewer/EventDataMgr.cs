using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;

using SollaTra.Dispatchers;
using NnmMessaging.EventLog;


namespace SollaTra.EventLogViewer
{
    /// <summary>
    /// Responsible for maintaining the cache as we scroll from one page to the next within list of events
    /// </summary>
    public class EventDataMgr
    {
        public event IndexingStartHandler IndexingStarted;
        public event ItemIndexedHandler ItemIndexed;
        public event EventHandler IndexingCompleted;
        public event EventHandler SortingStarted;
        public event EventHandler SortingCompleted;
        public event IndexingStartHandler CSVExportStarted;
        public event ItemIndexedHandler CSVItemOutput;
        public event EventHandler CSVExportCompleted;
        public event CSVExportEventHandler CSVExportError;

        private const int MIN_INTERATIONS_BEFORE_SLEEP = 500; //since we are sorting several thousands of items, we need to pause every now and then to let the UI respond
        /// <summary>
        /// The slot-choosing logic in getIndexToUnusedPage reads only slots 0 and 1, so this count
        /// must stay 2.
        /// </summary>
        private const int MAX_CACHED_PAGES = 2; // maintain at most two pages in ram at any given time

        /// <summary>
        /// This is public and static, so changing it affects every instance. It should only change
        /// before any pages are cached, since cached pages keep the old size.
        /// </summary>
        public static int ROWS_PER_PAGE = 30;
        
        private EventDataRetriever dataRetriever;

        private EventDataPage[] cachedPages;

        private readonly object cacheLock = new object();

        private string dataFilePath = "";

        /// <summary>
        /// The field is volatile because the retriever's handlers write it and RetrieveElement
        /// reads it, possibly on different threads.
        /// </summary>
        private volatile bool isIndexing; //if we are in the process of indexing events, we shouldn't be ransacking the data file or we'll confuse the indexer

        private int iterationCount; //count iterations through loops to determine when to give up the processor for a brief moment

        /// <summary>
        /// Indicates which column the data is sorted on
        /// </summary>
        public EVENT_DATA_COLUMNS SortByCol
        {
            get
            {
                // Timestamp is the column reported when no retriever exists.
                EVENT_DATA_COLUMNS colIndex = EVENT_DATA_COLUMNS.COL_TIMESTAMP;
                if (this.dataRetriever != null)
                {
                    colIndex = this.dataRetriever.SortByCol;
                }
                return colIndex;
            }
        }

        /// <summary>
        /// Returns the number of rows in the list
        /// </summary>
        public int RowCount
        {
            get
            {
                int rowCount = 0;
                if (this.dataRetriever != null)
                {
                    rowCount = this.dataRetriever.RowCount;
                }
                return rowCount;
            }
        }

        /// <summary>
        /// Returns size of file in bytes.  This is used to determine what item to load when user scrolls.
        /// </summary>        
        public long TotalBytes
        {
            get
            {
                long totalBytes = 0;
                if (this.dataRetriever != null)
                {
                    totalBytes = this.dataRetriever.TotalBytes;
                }
                return totalBytes;
            }
        }

        /// <summary>
        /// Path of binary file that we are reading from
        /// </summary>
        public String DataFilePath
        {
            get
            {
                String filePath = "";
                if (this.dataRetriever != null)
                {
                    filePath = this.dataRetriever.DataFilePath;
                }
                return filePath;
            }
        }

        /// <summary>
        /// Start date/time to scope events for.
        /// </summary>
        public DateTime StartScopeDt
        {
            get
            {
                // Before a retriever exists, the range defaults to MinValue through MaxValue,
                // which is the widest range DateTime allows.
                DateTime startScopeDt = DateTime.MinValue;
                if (this.dataRetriever != null)
                {
                    return this.dataRetriever.StartScopeDt;
                }
                return startScopeDt;
            }
        }
        /// <summary>
        /// End date/time to scope events for.
        /// </summary>
        public DateTime EndScopeDt
        {
            get
            {
                DateTime endScopeDt = DateTime.MaxValue;
                if (this.dataRetriever != null)
                {
                    return this.dataRetriever.EndScopeDt;
                }
                return endScopeDt;
            }
        }

        /// <summary>
        /// A list of Datetime vs corresponding row index.  This is used to show break in the event list for each day that has events.
        /// </summary>
        public List<DataMapItem<DateTime>> DateItemList
        {
            get
            {
                if (this.dataRetriever != null)
                {
                    return this.dataRetriever.DateItemList;
                }
                // A new empty list is returned on each call when there is no retriever, so callers
                // never receive null.
                return new List<DataMapItem<DateTime>>();
            }
        }
        
        public EventDataMgr(string dataFilePath)
        {
            this.dataFilePath = dataFilePath;
            this.dataRetriever = new EventDataRetriever(dataFilePath);
            this.dataRetriever.IndexingStarted += new IndexingStartHandler(dataRetriever_IndexingStarted);
            this.dataRetriever.ItemIndexed += new ItemIndexedHandler(dataRetriever_ItemIndexed);
            this.dataRetriever.IndexingCompleted += new EventHandler(dataRetriever_IndexingCompleted);
            this.dataRetriever.SortingStarted += new EventHandler(dataRetriever_SortingStarted);
            this.dataRetriever.SortingCompleted += new EventHandler(dataRetriever_SortingCompleted);
            
            // CSV events are passed straight through under this object's name. Item progress also
            // shares the sleep pacing used for indexing.
            this.dataRetriever.CSVExportStarted += new IndexingStartHandler(dataRetriever_CSVExportStarted);
            this.dataRetriever.CSVItemOutput += new ItemIndexedHandler(dataRetriever_CSVItemOutput);
            this.dataRetriever.CSVExportCompleted += new EventHandler(dataRetriever_CSVExportCompleted);
            this.dataRetriever.CSVExportError += new CSVExportEventHandler(dataRetriever_CSVExportError);
        }

        /// <summary>
        /// Export all events to CSV (comma separated values) format.  Each line is a new event.
        /// Within each line, columns are delmited by commas.
        /// </summary>
        /// <param name="outputPath"></param>
        public void ExportCurrentEventsToCSV(string outputPath)
        {
            if (this.dataRetriever != null)
            {
                // The export runs on another thread and this call returns at once. Progress,
                // completion and failure arrive only through the CSV events.
                DelegateHelper.FireAndForget(new StringParamDel(this.dataRetriever.ExportCurrentEventsToCSV), outputPath);
            }
        }

        #region Internal Event Handlers

        /// <summary>
        /// The dataRetriever class uses this event to signal the beginning of indexing.
        /// We use that internal event to publish our own IndexingStarted event to the GUI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataRetriever_IndexingStarted(object sender, IndexingStartEventArgs e)
        {
            this.iterationCount = 0;
            // The flag is set before the cache is cleared. This makes RetrieveElement stop reading
            // pages at once, before the old pages disappear.
            this.isIndexing = true;

            // The field is cleared under cacheLock, which readers also hold. After it is set to null,
            // the next read rebuilds the cache from the re-indexed data.
            if (this.cachedPages != null)
            {
                //clear out the cache so we don't show stale data
                lock (this.cacheLock)
                {   
                    this.cachedPages = null;
                }
            }

            if (this.IndexingStarted != null)
            {
                this.IndexingStarted(this, e);
            }
        }

        /// <summary>
        /// This is called by the dataRetriever class after it indexes an item.
        /// We use this to sleep the thread every so often to allow the GUI to update.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataRetriever_ItemIndexed(object sender, ItemsIndexedEventArgs e)
        {
            //broadcast items indexed event to the whole world
            if (this.ItemIndexed != null)
            {
                this.ItemIndexed(this, e);
            }

            //sleep the thread for a moment if we've iterated through a lot of times without getting swapped out otherwise
            //this will give the GUI a chance to update
            if (this.iterationCount++ > MIN_INTERATIONS_BEFORE_SLEEP)
            {
                this.iterationCount = 0;
                // This handler runs on whatever thread raises the retriever's event, so the pause
                // slows that thread and not the caller of the retriever.
                Thread.Sleep(1);
            }
        }

        private void dataRetriever_IndexingCompleted(object sender, EventArgs e)
        {
            this.isIndexing = false;

            //broadcast indexes event to the whole world
            if (this.IndexingCompleted != null)
            {
                // Subscribers are notified after isIndexing is cleared, so cell reads made inside
                // their handlers return the indexed data.
                this.IndexingCompleted(this, e);
            }
        }

        private void dataRetriever_SortingStarted(object sender, EventArgs e)
        {
            broadcastSortingStarted();
        }

        private void dataRetriever_SortingCompleted(object sender, EventArgs e)
        {
            broadcastSortingCompleted();
        }

        /// <summary>
        /// We broadcast this down from dataRetriever back to the GUI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataRetriever_CSVExportStarted(object sender, IndexingStartEventArgs e)
        {
            // Export shares the iteration counter with indexing. Resetting it here keeps a count
            // left over from indexing from triggering an early sleep.
            this.iterationCount = 0;

            //broadcast export started event to the whole world
            if (this.CSVExportStarted != null)
            {
                this.CSVExportStarted(this, e);
            }
        }

        private void dataRetriever_CSVItemOutput(object sender, ItemsIndexedEventArgs e)
        {
            //broadcast item output event to the whole world
            if (this.CSVItemOutput != null)
            {
                this.CSVItemOutput(this, e);
            }

            //sleep the thread for a moment if we've iterated through a lot of times without getting swapped out otherwise
            //this will give the GUI a chance to update
            if (this.iterationCount++ > MIN_INTERATIONS_BEFORE_SLEEP)
            {
                this.iterationCount = 0;
                Thread.Sleep(1);
            }
        }

        private void dataRetriever_CSVExportCompleted(object sender, EventArgs e)
        {
            //broadcast export completed event to the whole world
            if (this.CSVExportCompleted != null)
            {
                this.CSVExportCompleted(this, e);
            }
        }

        private void dataRetriever_CSVExportError(object sender, CSVExportErrorEventArgs e)
        {
            if (this.CSVExportError != null)
            {
                this.CSVExportError(this, e);
            }
        }
        #endregion

        #region Interal Broadcasters

        protected void broadcastSortingStarted()
        {
            if (SortingStarted != null)
            {
                SortingStarted(this, EventArgs.Empty);
            }
        }

        protected void broadcastSortingCompleted()
        {
            if (SortingCompleted != null)
            {
                SortingCompleted(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Public Methods

        public void Start()
        {
            // Unlike the other members, this does not check the retriever for null.
            this.dataRetriever.Start();
        }

        /// <summary>
        /// Get column names, which are defined by the EVENT_DATA_COLUMNS enumerated type
        /// </summary>
        /// <returns></returns>
        public static List<string> GetColNames()
        {
            return EnumStringer.GetEnumMembersAsString(typeof(EVENT_DATA_COLUMNS));
        }

        /// <summary>
        /// Change time range for events to show
        /// </summary>
        /// <param name="startDt"></param>
        /// <param name="endDt"></param>
        /// <returns></returns>
        public bool ChangeScope(DateTime startDt, DateTime endDt)
        {
            bool isChanged = false;
            if (this.dataRetriever != null)
            {
                // The result is false when there is no retriever. Otherwise it is whatever the
                // retriever reports about the range changing.
                isChanged = dataRetriever.ChangeScope(startDt, endDt);
            }
            return isChanged;
        }

        /// <summary>
        /// Change column that list should be sorted on, must change both column and order simultaneously
        /// </summary>
        /// <param name="newSortCol"></param>
        /// <param name="newSortOrder"></param>
        public void ChangeSortColumn(EVENT_DATA_COLUMNS newSortCol, EVENT_SORT_ORDERS newSortOrder)
        {
            if (this.dataRetriever != null)
            {
                this.dataRetriever.ChangeSortColumn(newSortCol, newSortOrder);
            }
        }

        /// <summary>
        /// Change sort order
        /// </summary>
        /// <param name="newSortOrder"></param>
        public void ChangeSortOrder(EVENT_SORT_ORDERS newSortOrder)
        {
            if (this.dataRetriever != null)
            {
                this.dataRetriever.ChangeSortOrder(newSortOrder);
            }
        }

        /// <summary>
        /// Retrieve data for a single cell in the virtual dataview
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        public string RetrieveElement(int rowIndex, int columnIndex)
        {
            string colValue = "";
            
            // While indexing runs, every cell comes back as an empty string and the cache is not
            // touched.
            if (!this.isIndexing)
            {
                MelderiaEvent evt = getCachedEvent(rowIndex);
                if (evt != null)
                {
                    // The column index is cast to the enum without a range check. Its value has to
                    // match the order of EVENT_DATA_COLUMNS, which is also the order GetColNames
                    // returns.
                    EVENT_DATA_COLUMNS colType = (EVENT_DATA_COLUMNS)columnIndex;
                    colValue = this.dataRetriever.GetEventColValue(evt, colType);
                }
                else
                {
                    // A missing event is only written to the console. The cell still shows an
                    // empty string.
                    Console.WriteLine("ERROR!");
                }
            }

            return colValue;
        }

        /// <summary>
        /// Get event out of the cached pages if it's there, otherwise get it from the file and cache it
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private MelderiaEvent getCachedEvent(int rowIndex)
        {
            MelderiaEvent evt = null;

            lock (this.cacheLock)
            {
                if (this.cachedPages != null)
                {
                    // Readers and indexing start both hold cacheLock, so the field cannot be cleared
                    // or replaced while this array is in use.
                    lock (this.cachedPages)
                    {   
                        // The loop does not stop at the first hit. If two cached pages both report the
                        // row, the one in the higher slot supplies the event.
                        for (int i = 0; i < this.cachedPages.Length; i++)
                        {
                            //grab a reference to the correct event if it's in one of our cached pages
                            if (this.cachedPages[i] != null && this.cachedPages[i].IsRowCached(rowIndex))
                            {
                                evt = this.cachedPages[i].GetEventAtIndex(rowIndex);
                            }
                        }

                        //the requested row is not in the cached pages, get a new page and replace out the one we're currently furthest away from
                        if (evt == null)
                        {
                            // The replacement page is aligned to the page boundary that the retriever
                            // computes for the row, not started at the row itself. GetEventAtIndex
                            // then picks the row out of that page.
                            int pageIndex = getIndexToUnusedPage(rowIndex);                        
                            this.cachedPages[pageIndex] = this.dataRetriever.GetDataPage(this.dataRetriever.GetPageStartIndex(rowIndex, ROWS_PER_PAGE), ROWS_PER_PAGE);
                            if (this.cachedPages[pageIndex] != null)
                            {
                                evt = this.cachedPages[pageIndex].GetEventAtIndex(rowIndex);
                            }       
                        }
                    }   
                }
                else
                {
                    // The start index is taken before the array exists. The array is then created and
                    // locked, so the first two pages are filled while the lock is held.
                    int pageStartIndex = this.dataRetriever.GetPageStartIndex(rowIndex, ROWS_PER_PAGE);
                    this.cachedPages = new EventDataPage[MAX_CACHED_PAGES];
                    lock (this.cachedPages)
                    {
                        //preload the current and the next page in case user is scrolling downward through the list
                        this.cachedPages[0] = this.dataRetriever.GetDataPage(pageStartIndex, ROWS_PER_PAGE);
                        // The following page is loaded as well, so scrolling down past one page
                        // boundary finds its rows already in memory.
                        this.cachedPages[1] = this.dataRetriever.GetDataPage(pageStartIndex + ROWS_PER_PAGE, ROWS_PER_PAGE);
                    
                        // If the first page could not be loaded, null is returned and the caller shows
                        // an empty cell.
                        if (this.cachedPages[0] != null)
                        {
                            evt = this.cachedPages[0].GetEventAtIndex(rowIndex);
                        }
                        else
                        {
                            Console.WriteLine("ERROR!");
                        }
                    
                    }
                }
            }
            return evt;
        }

        /// <summary>
        /// Should only be called once at the beginning.
        /// </summary>
        private void loadInitialCache()
        {
            // Unlike getCachedEvent, this fills the pages starting at row 0 and at row
            // ROWS_PER_PAGE.
            int pageStartIndex = this.dataRetriever.GetPageStartIndex(0, ROWS_PER_PAGE);
            this.cachedPages = new EventDataPage[MAX_CACHED_PAGES];
            lock (this.cachedPages)
            {   
                //preload the first and second page
                this.cachedPages[0] = this.dataRetriever.GetDataPage(0, ROWS_PER_PAGE);
                this.cachedPages[1] = this.dataRetriever.GetDataPage(ROWS_PER_PAGE, ROWS_PER_PAGE);
            }
        }

        /// <summary>
        /// Find the end of the cached page list that we have least likely to use.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private int getIndexToUnusedPage(int rowIndex)
        {
            // Slot 0 is the default. It is returned when both slots are empty and also when slot 1
            // is empty while slot 0 is filled.
            int indexToUse = 0;

            // An empty slot 0 beside a filled slot 1 is not simply reused here. Slot 1 is chosen
            // instead.
            if (this.cachedPages[0] == null && this.cachedPages[1] != null)
            {
                indexToUse = 1;
            }
            else if (this.cachedPages[1] != null)
            {
                //the index is outside of either cached page
                if (rowIndex > this.cachedPages[0].HighestIndex && rowIndex > this.cachedPages[1].HighestIndex)
                {
                    // Both pages end before the requested row, so the page whose end lies farther
                    // back is replaced. With pages 0-29 and 30-59 and row 75, diff1 is 46 and
                    // diff2 is 16, so slot 0 is reused and the 30-59 page stays.
                    int diff1 = rowIndex - this.cachedPages[0].HighestIndex;
                    int diff2 = rowIndex - this.cachedPages[1].HighestIndex;

                    if (diff1 < diff2)
                    {
                        indexToUse = 1; //replace the page with the larger difference in indexes
                    }
                }
                else
                {
                    // Here the row lies before or inside the span of the cached pages, so the
                    // distance is measured from each page's first row. With pages starting at 30
                    // and 60 and row 10, diff1 is 20 and diff2 is 50, so slot 1 (the page starting
                    // at 60) is replaced.
                    int diff1 = this.cachedPages[0].LowestIndex - rowIndex;
                    int diff2 = this.cachedPages[1].LowestIndex - rowIndex;

                    if (diff1 < diff2)
                    {
                        indexToUse = 1; //replace the page with the larger difference in indexes
                    }
                }
            }
            return indexToUse;
        }
        #endregion
    }
}
