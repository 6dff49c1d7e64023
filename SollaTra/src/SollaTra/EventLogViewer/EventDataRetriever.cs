/*
 * Maps a data file of event records to ordered lists of byte positions, then reads rows of the
 * current map back as decoded events for paging and CSV export. Start makes the date index the
 * active map and passes its mapping of the data file to DelegateHelper.FireAndForget. When that
 * first indexing completes, the scope defaults to the first and last indexed dates. A change of
 * scope or sort column builds a new active map from the date index's positions in scope, while a
 * change of order alone reverses the active map. Each read opens the data file, gets a parser from
 * it, seeks to each stored position and decodes one event, and progress from maps and exports is
 * re-raised as this class's own events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using NnmMessaging.EventLog;
using SollaTra.Dispatchers;

namespace SollaTra.EventLogViewer
{
    /// <summary>
    /// Holds the data file path, the date index built from it, the active map that rows are read
    /// through, and the current scope and sort settings. The active map starts null, so until Start
    /// has run RowCount is 0, GetDataPage returns null and an export only reports an error.
    /// </summary>
    public class EventDataRetriever
    {
        #region Events
        /// <summary>
        /// These three re-raise the active map's indexing events with this retriever as sender; the
        /// handlers are attached in switchMapCacheGenerator.
        /// </summary>
        public event IndexingStartHandler IndexingStarted = null;
        public event ItemIndexedHandler ItemIndexed = null;
        public event EventHandler IndexingCompleted = null;

        /// <summary>
        /// Re-raised from the active map's sorting events, so listeners can tell when a rebuild or
        /// reversal starts and ends.
        /// </summary>
        public event EventHandler SortingStarted = null;
        public event EventHandler SortingCompleted = null;

        /// <summary>
        /// Raised once per byte position read for a page, whether or not an event was decoded
        /// there.
        /// </summary>
        public event EventHandler EventLoaded = null;

        /// <summary>
        /// Export progress reuses the indexing argument types: the start event carries a caption
        /// and the active map's length, and each item event carries a count of 1.
        /// </summary>
        public event IndexingStartHandler CSVExportStarted = null;
        public event ItemIndexedHandler CSVItemOutput = null;
        public event EventHandler CSVExportCompleted = null;
        public event CSVExportEventHandler CSVExportError = null;
        #endregion

        #region Properties
        /// <summary>
        /// Row count of the active map, not of the whole file; it is 0 before Start and shrinks
        /// when the scope narrows.
        /// </summary>
        public int RowCount
        {
            get
            {
                int result = 0;
                if (mapCacheGenerator != null)
                {
                    result = mapCacheGenerator.MapLength;
                }

                return result;
            }
        }

        /// <summary>
        /// Taken from the date index, so it does not change with scope or sort column.
        /// </summary>
        public long TotalBytes
        {
            get
            {
                long result = 0;
                if (mapDtIndex != null)
                {
                    result = mapDtIndex.TotalBytes;
                }

                return result;
            }
        }

        /// <summary>
        /// MinValue and MaxValue until the first indexing completes and narrows them to the first
        /// and last indexed dates.
        /// </summary>
        public DateTime StartScopeDt
        {
            get
            {
                return startScopeDt;
            }
        }

        public DateTime EndScopeDt
        {
            get
            {
                return endScopeDt;
            }
        }

        public string DataFilePath
        {
            get
            {
                return dataFilePath;
            }
        }

        public EVENT_DATA_COLUMNS SortByCol
        {
            get
            {
                return sortByCol;
            }
        }
        #endregion

        private string dataFilePath = "";
        /// <summary>
        /// The date index over the whole file; it is built once by Start and then used as the
        /// source of positions for every scope or sort rebuild.
        /// </summary>
        private EventDataMapByDate mapDtIndex = new EventDataMapByDate(false);

        private DateTime startScopeDt = DateTime.MinValue;
        private DateTime endScopeDt = DateTime.MaxValue;

        /// <summary>
        /// Start opens the date index in ascending time order, so that is the order recorded here.
        /// </summary>
        private EVENT_DATA_COLUMNS sortByCol = EVENT_DATA_COLUMNS.COL_TIMESTAMP;
        private EVENT_SORT_ORDERS sortOrder = EVENT_SORT_ORDERS.ASCENDING;

        /// <summary>
        /// The map whose order defines the rows that paging and export read; null until Start, then
        /// replaced by switchMapCacheGenerator.
        /// </summary>
        private EventDataMap mapCacheGenerator = null;
        
        public EventDataRetriever(string dataFilePath)
        {
            this.dataFilePath = dataFilePath;
        }

        /// <summary>
        /// Marks that the completion about to arrive belongs to the first mapping of the file, so
        /// only that completion resets the scope.
        /// </summary>
        bool isMappingFile = false;
        public void Start()
        {
            // The date index is made active first so its indexing events are already forwarded
            // when mapping begins.
            switchMapCacheGenerator(mapDtIndex);

            // Set before the mapping is handed off, so a completion that arrives quickly still
            // finds the flag set.
            isMappingFile = true;
            DelegateHelper.FireAndForget(new StringParamDel(mapDtIndex.MapFilePath), dataFilePath);
        }

        /// <summary>
        /// Gives the date index's items, or an empty list when there is no date index, so callers
        /// never get null.
        /// </summary>
        public List<DataMapItem<DateTime>> DateItemList
        {
            get
            {
                if (mapDtIndex != null)
                {
                    return mapDtIndex.DateItemList;
                }
                else
                {
                    return new List<DataMapItem<DateTime>>();
                }
            }
        }
        #region Export to CSV
        /// <summary>
        /// Writes the active map's rows in its current order as a three-column CSV. Lines go into a
        /// memory buffer that is moved to the file each time it reaches 1 MiB, with free space on
        /// the destination drive checked before each move. Results come only through the CSV
        /// events, since all exceptions are caught here.
        /// </summary>
        public void ExportCurrentEventsToCSV(string outputPath)
        {
            try
            {
                bool exportError = false;
                // The drive is taken from the first character of the path, so a path such as
                // D:\logs\out.csv checks free space on drive D.
                string drive = outputPath.Substring(0, 1);
                DriveInfo driveInfo = new DriveInfo(drive);
                // With no active map, or with no free space at all, no file is created and the
                // drive-full error is raised instead.
                if (mapCacheGenerator != null && driveInfo.AvailableFreeSpace > 0)
                {
                    broadcastCSVExportStarted(mapCacheGenerator.MapLength);

                    FileStream outputStream = null;
                    MemoryStream memBuffer = null;
                    StreamWriter writer = null;
                    FileStream dataFileStream = null;
                    try
                    {
                        dataFileStream = File.OpenRead(dataFilePath);
                        // The parser is chosen from the opened data stream before any seek, and is
                        // then reused for every record.
                        MelderiaEventFactory parser = MelderiaEventFactoryFactory.GetEventParser(dataFileStream);

                        outputStream = new FileStream(outputPath, FileMode.Create);
                        memBuffer = new MemoryStream();

                        writer = new StreamWriter(memBuffer);
                        // The header is written into the first buffer only; later buffers hold
                        // data lines alone.
                        writer.WriteLine("TIMESTAMP,EVENTTYPE,EVENTDETAILS");

                        // Only date maps and string maps are walked; any other map type gets the
                        // header alone and still reports completion.
                        if (mapCacheGenerator is EventDataMapByDate)
                        {
                            EventDataMapByDate dtMap = mapCacheGenerator as EventDataMapByDate;
                            foreach (DataMapItem<DateTime> kvItem in dtMap.DateItemList)
                            {
                                // Each map item holds the byte position of a record in the data
                                // file, decoded by the parser of the file header.
                                dataFileStream.Seek(kvItem.BytePos, SeekOrigin.Begin);
                                // State is reset before each decode because each seek can jump to
                                // an unrelated record.
                                parser.ResetState();
                                MelderiaEvent ne = parser.DecodeEvent(dataFileStream);
                                if (ne != null)
                                {
                                    writer.WriteLine("{0},{1},{2}",
                                        CsvField(GetEventColValue(ne, EVENT_DATA_COLUMNS.COL_TIMESTAMP)),
                                        CsvField(GetEventColValue(ne, EVENT_DATA_COLUMNS.COL_EVENTTYPE)),
                                        CsvField(GetEventColValue(ne, EVENT_DATA_COLUMNS.COL_DETAILS)));
                                }

                                // Progress is raised for each map item, even when no event was
                                // decoded there, so the count reaches the length sent at start.
                                broadcastCSVItemOutput();

                                // 1024 * 1024 is 1,048,576 bytes, so each move to the output file
                                // writes at least about 1 MiB at a time.
                                if (memBuffer.Length >= 1024 * 1024)
                                {
                                    driveInfo = new DriveInfo(drive);
                                    if (driveInfo.AvailableFreeSpace >= memBuffer.Length)
                                    {
                                        writer.Flush();
                                        memBuffer.WriteTo(outputStream);

                                        // Closing the writer also closes the memory buffer under
                                        // it, which is why a new buffer and writer are made before
                                        // the loop goes on.
                                        writer.Close();
                                        writer.Dispose();

                                        memBuffer = new MemoryStream();

                                        writer = new StreamWriter(memBuffer);
                                    }
                                    else
                                    {
                                        // Sets the flag and leaves the loop, so the finally block
                                        // deletes the partial file.
                                        broadcastCSVExportError("Could Not Export to CSV", "Could not export to CSV, the destination drive is full.");
                                        exportError = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (mapCacheGenerator is EventDataMapByString)
                        {
                            EventDataMapByString eventMap = mapCacheGenerator as EventDataMapByString;
                            // Same steps as the date branch, walking the string map's items in its
                            // sorted order instead.
                            foreach (DataMapItem<string> kvItem in eventMap.StringItemList)
                            {
                                dataFileStream.Seek(kvItem.BytePos, SeekOrigin.Begin);
                                parser.ResetState();
                                MelderiaEvent ne = parser.DecodeEvent(dataFileStream);
                                if (ne != null)
                                {
                                    writer.WriteLine("{0},{1},{2}",
                                        CsvField(GetEventColValue(ne, EVENT_DATA_COLUMNS.COL_TIMESTAMP)),
                                        CsvField(GetEventColValue(ne, EVENT_DATA_COLUMNS.COL_EVENTTYPE)),
                                        CsvField(GetEventColValue(ne, EVENT_DATA_COLUMNS.COL_DETAILS)));
                                }

                                broadcastCSVItemOutput();

                                if (memBuffer.Length >= 1024 * 1024)
                                {
                                    driveInfo = new DriveInfo(drive);
                                    if (driveInfo.AvailableFreeSpace >= memBuffer.Length)
                                    {
                                        writer.Flush();
                                        memBuffer.WriteTo(outputStream);

                                        writer.Close();
                                        writer.Dispose();

                                        memBuffer = new MemoryStream();

                                        writer = new StreamWriter(memBuffer);
                                    }
                                    else
                                    {
                                        broadcastCSVExportError("Could Not Export to CSV", "Could not export to CSV, the destination drive is full.");
                                        exportError = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // Flushes the last lines still held by the writer into the buffer before
                        // its length is checked against the free space.
                        writer.Flush();
                        driveInfo = new DriveInfo(drive);
                        if (!exportError)
                        {
                            if (driveInfo.AvailableFreeSpace >= memBuffer.Length)
                            {
                                memBuffer.WriteTo(outputStream);

                                broadcastCSVExportCompleted();
                            }
                            else
                            {
                                broadcastCSVExportError("Could Not Export to CSV", "Could not export to CSV, the destination drive is full.");
                                exportError = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // The output file is left in place here, because only the drive-full paths
                        // set the flag that triggers deletion.
                        broadcastCSVExportError("Error Exporting to CSV", "An unhandled error occurred while exporting to CSV.");
                    }
                    finally
                    {
                        // Each stream is closed only if it was opened, so a failure at any step
                        // before the loop still cleans up whatever exists.
                        if (dataFileStream != null)
                        {
                            if (dataFileStream.CanRead)
                            {
                                dataFileStream.Close();
                            }
                        }
                        if (writer != null)
                        {
                            writer.Close();
                        }

                        if (outputStream != null)
                        {
                            if (outputStream.CanWrite)
                            {
                                outputStream.Flush();
                                outputStream.Close();
                            }
                        }

                        // A drive-full export deletes its output file, so no partial CSV remains
                        // behind.
                        if (exportError && File.Exists(outputPath))
                        {
                            File.Delete(outputPath);
                        }
                    }
                }
                else
                {
                    broadcastCSVExportError("Could Not Export to CSV", "Could not export to CSV, the destination drive is full.");
                    exportError = true;
                }
            }
            catch (Exception)
            {
                broadcastCSVExportError("Error Exporting to CSV", "An unhandled error occurred while exporting to CSV.");
            }
        }
        #endregion

        #region Broadcast CSV Export Events
        /// <summary>
        /// Each broadcast method raises its event only when at least one handler is attached.
        /// </summary>
        private void broadcastCSVExportStarted(long totalItems)
        {
            if (CSVExportStarted != null)
            {
                CSVExportStarted(this, new IndexingStartEventArgs("Exporting to CSV...", totalItems));
            }
        }

        private void broadcastCSVItemOutput()
        {
            if (CSVItemOutput != null)
            {
                CSVItemOutput(this, new ItemsIndexedEventArgs(1));
            }
        }

        private void broadcastCSVExportCompleted()
        {
            if (CSVExportCompleted != null)
            {
                CSVExportCompleted(this, EventArgs.Empty);
            }
        }

        private void broadcastCSVExportError(string title, string body)
        {
            if (CSVExportError != null)
            {
                CSVExportError(this, new CSVExportErrorEventArgs(title, body));
            }
        }
        #endregion

        /// <summary>
        /// Quotes a field only when it holds a comma, quote or line break, doubling inner quotes.
        /// For example, a"b,c becomes "a""b,c" while abc is left as it is. A null value turns into
        /// an empty string through Convert.ToString.
        /// </summary>
        internal static string CsvField(object value)
        {
            string s = Convert.ToString(value);
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                s = "\"" + s.Replace("\"", "\"\"") + "\"";
            return s;
        }

        /// <summary>
        /// Gives the display text of one column of an event. A null event or a column not listed
        /// gives an empty string.
        /// </summary>
        public string GetEventColValue(MelderiaEvent ne, EVENT_DATA_COLUMNS col)
        {
            string value = "";
            if (ne != null)
            {
                switch (col)
                {
                    case EVENT_DATA_COLUMNS.COL_TIMESTAMP:
                        try
                        {
                            // The stored timestamp is converted by JavaTimeToDateTime and shown in
                            // a 12-hour format with milliseconds after a colon, such as 03/14/2021
                            // 02:05:09:123 PM.
                            DateTime dt = NnmMessaging.Util.DateTimeHelper.JavaTimeToDateTime(ne.TimeStamp);
                            value = dt.ToString("MM/dd/yyyy hh:mm:ss:fff tt");
                        }
                        catch (Exception)
                        {
                            // A timestamp that fails to convert is shown as DateTime.MinValue in
                            // the same format, 01/01/0001 12:00:00:000 AM, so the row still gets a
                            // value.
                            value = DateTime.MinValue.ToString("MM/dd/yyyy hh:mm:ss:fff tt");
                        }
                        break;
                    case EVENT_DATA_COLUMNS.COL_EVENTTYPE:
                        value = ne.Title;
                        break;
                    case EVENT_DATA_COLUMNS.COL_DETAILS:
                        value = ne.Details;
                        break;
                }
            }

            return value;
        }

        /// <summary>
        /// Rounds a row index down to the first row of its page by integer division; with 25 rows
        /// per page, row 57 gives (57 / 25) * 25 = 50. A rowsPerPage of 0 throws
        /// DivideByZeroException.
        /// </summary>
        public int GetPageStartIndex(int rowIndexOnPage, int rowsPerPage)
        {
            return (rowIndexOnPage / rowsPerPage) * rowsPerPage;
        }

        /// <summary>
        /// Last row index of the same page, whether or not that many rows exist; row 57 with 25 per
        /// page gives 50 + 25 - 1 = 74.
        /// </summary>
        public int GetPageEndIndex(int rowIndexOnPage, int rowsPerPage)
        {
            return GetPageStartIndex(rowIndexOnPage, rowsPerPage) + rowsPerPage - 1;
        }

        /// <summary>
        /// Reads one page of the active map, keyed by row index. Null comes back when there is no
        /// active map or no event decodes.
        /// </summary>
        public EventDataPage GetDataPage(int pageRowStartIndex, int rowsPerPage)
        {
            EventDataPage newPage = null;
            if (mapCacheGenerator != null)
            {
                Dictionary<int, long> bytePosDict = mapCacheGenerator.GetBytePositions(pageRowStartIndex, rowsPerPage);
                Dictionary<int, MelderiaEvent> eventDict = getEventsAtBytePositions(bytePosDict);
                if (eventDict.Count > 0)
                {
                    // The end index counts decoded events, so positions that fail to decode make
                    // the page end earlier than start + rowsPerPage - 1.
                    newPage = new EventDataPage(eventDict, pageRowStartIndex, pageRowStartIndex + eventDict.Count - 1);
                }
            }
            return newPage;
        }

        /// <summary>
        /// Decodes the event at each given byte position, keeping the caller's row index as the
        /// key. Positions that give no event are left out, and any exception ends the read, so the
        /// events decoded up to then are still returned.
        /// </summary>
        private Dictionary<int, MelderiaEvent> getEventsAtBytePositions(Dictionary<int, long> byteLocs)
        {
            Dictionary<int, MelderiaEvent> events = new Dictionary<int, MelderiaEvent>();
            try
            {
                FileStream reader = File.OpenRead(dataFilePath);
                MelderiaEventFactory parser = MelderiaEventFactoryFactory.GetEventParser(reader);

                MelderiaEvent ne;
                foreach (KeyValuePair<int, long> kv in byteLocs)
                {
                    reader.Seek(kv.Value, SeekOrigin.Begin);
                    parser.ResetState();
                    ne = parser.DecodeEvent(reader);
                    if (ne != null)
                    {
                        events.Add(kv.Key, ne);
                    }
                    broadcastEventLoaded();
                }

                reader.Close();
            }
            catch (Exception)
            { }

            return events;
        }

        /// <summary>
        /// Length in bytes of the data file, or 0 when the file does not exist.
        /// </summary>
        private long getDataPathFileSize()
        {
            long result = 0;
            if (File.Exists(dataFilePath))
            {
                FileInfo fileInfo = new FileInfo(dataFilePath);
                result = fileInfo.Length;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the active map for the current scope, sort column and order. For timestamps,
        /// the date index's sub-map for the scope becomes active and is reversed in place when
        /// descending. For event type or details, a new map built with the descending flag is made
        /// active before it is filled, so its indexing and sorting events reach listeners while it
        /// reads the events at the date index's in-scope positions.
        /// </summary>
        private void updateFromSortByCol()
        {
            bool isDescending = sortOrder == EVENT_SORT_ORDERS.DESCENDING;
            switch (sortByCol)
            {
                case EVENT_DATA_COLUMNS.COL_TIMESTAMP:
                    EventDataMapByDate dtMap = mapDtIndex.GetSubMap(startScopeDt, endScopeDt);
                    switchMapCacheGenerator(dtMap);
                    if (isDescending)
                    {
                        dtMap.Reverse();
                    }
                    break;
                case EVENT_DATA_COLUMNS.COL_EVENTTYPE:
                    {
                        EventDataMapByEventType eventMap = new EventDataMapByEventType(isDescending);
                        switchMapCacheGenerator(eventMap);
                        List<DataMapItem<DateTime>> sortedDates =  mapDtIndex.GetBytePositionsInRange(startScopeDt, endScopeDt);
                        // The data file is opened for each rebuild and closed once the new map has
                        // read it.
                        FileStream dataStream = File.OpenRead(dataFilePath);
                        eventMap.MapStream(dataStream, sortedDates);
                        dataStream.Close();
                        break;
                    }
                case EVENT_DATA_COLUMNS.COL_DETAILS:
                    {
                        EventDataMapByDetails eventMap = new EventDataMapByDetails(isDescending);
                        switchMapCacheGenerator(eventMap);
                        List<DataMapItem<DateTime>> sortedDates = mapDtIndex.GetBytePositionsInRange(startScopeDt, endScopeDt);
                        FileStream dataStream = File.OpenRead(dataFilePath);
                        eventMap.MapStream(dataStream, sortedDates);
                        dataStream.Close();
                        break;
                    }
            }
        }

        #region mapCacheGenerator Events
        /// <summary>
        /// Makes newMap the active map and routes its events to this class; a null map is ignored.
        /// The old map's handlers are removed unless it is the date index, which keeps its handlers
        /// so its indexing progress is still forwarded.
        /// </summary>
        private void switchMapCacheGenerator(EventDataMap newMap)
        {
            if (newMap != null)
            {
                if (mapCacheGenerator != null)
                {
                    // The swap of maps and handlers is done while holding the lock on the old map
                    // object.
                    lock (mapCacheGenerator)
                    {
                        if (mapCacheGenerator != mapDtIndex)
                        {
                            mapCacheGenerator.IndexingStarted -= mapDtIndex_IndexingStarted;
                            mapCacheGenerator.ItemIndexed -= mapDtIndex_ItemIndexed;
                            mapCacheGenerator.IndexingCompleted -= mapDtIndex_IndexingCompleted;

                            mapCacheGenerator.SortingStarted -= mapCacheGenerator_SortingStarted;
                            mapCacheGenerator.SortingCompleted -= mapCacheGenerator_SortingCompleted; 
                        }

                        mapCacheGenerator = newMap;
                        mapCacheGenerator.IndexingStarted += mapDtIndex_IndexingStarted;
                        mapCacheGenerator.ItemIndexed += mapDtIndex_ItemIndexed;
                        mapCacheGenerator.IndexingCompleted += mapDtIndex_IndexingCompleted;

                        mapCacheGenerator.SortingStarted += mapCacheGenerator_SortingStarted;
                        mapCacheGenerator.SortingCompleted += mapCacheGenerator_SortingCompleted;
                    }
                }
                else
                {
                    mapCacheGenerator = newMap;
                    mapCacheGenerator.IndexingStarted += mapDtIndex_IndexingStarted;
                    mapCacheGenerator.ItemIndexed += mapDtIndex_ItemIndexed;
                    mapCacheGenerator.IndexingCompleted += mapDtIndex_IndexingCompleted;

                    mapCacheGenerator.SortingStarted += mapCacheGenerator_SortingStarted;
                    mapCacheGenerator.SortingCompleted += mapCacheGenerator_SortingCompleted;
                }
            }
        }

        /// <summary>
        /// Returns true and starts a rebuild in the current sort column only when either bound
        /// differs from the current scope; the same range returns false and does nothing.
        /// </summary>
        public bool ChangeScope(DateTime startDt, DateTime endDt)
        {
            bool isScopeChanged = false;
            if (!startDt.Equals(startScopeDt) || !endDt.Equals(endScopeDt))
            {
                startScopeDt = startDt;
                endScopeDt = endDt;

                DelegateHelper.FireAndForget(new EmptyParamDel(updateFromSortByCol));
                isScopeChanged = true;
            }

            return isScopeChanged;
        }

        /// <summary>
        /// A new column sets both column and order and rebuilds the map; the same column only
        /// passes the order to ChangeSortOrder, which reverses instead of rebuilding.
        /// </summary>
        public void ChangeSortColumn(EVENT_DATA_COLUMNS newSortCol, EVENT_SORT_ORDERS newSortOrder)
        {
            if (sortByCol != newSortCol)
            {
                sortByCol = newSortCol;
                sortOrder = newSortOrder;

                DelegateHelper.FireAndForget(new EmptyParamDel(updateFromSortByCol));
            }
            else
            {
                ChangeSortOrder(newSortOrder);
            }
        }

        public void ChangeSortOrder(EVENT_SORT_ORDERS newSortOrder)
        {
            // An order equal to the current one does nothing.
            if (newSortOrder != sortOrder)
            {
                sortOrder = newSortOrder;

                // A change of order reverses the active map in place instead of rebuilding it.
                // mapCacheGenerator must already be set, so Start has to run first. The date index
                // itself stays ascending for the range searches, so while it is the active map a
                // reversed copy is built instead.
                if (mapCacheGenerator == mapDtIndex)
                    DelegateHelper.FireAndForget(new EmptyParamDel(updateFromSortByCol));
                else
                    DelegateHelper.FireAndForget(new EmptyParamDel(mapCacheGenerator.Reverse));
            }
        }
        #endregion

        #region mapDtIndex Events
        private void mapDtIndex_IndexingStarted(object sender, IndexingStartEventArgs e)
        {
            if (IndexingStarted != null)
            {
                IndexingStarted(this, e);
            }
        }

        private void mapDtIndex_ItemIndexed(object sender, ItemsIndexedEventArgs e)
        {
            if (ItemIndexed != null)
            {
                ItemIndexed(this, e);
            }
        }

        /// <summary>
        /// Only the completion of the mapping started by Start clears the flag and resets the
        /// scope. Later completions from rebuilt maps are just forwarded.
        /// </summary>
        private void mapDtIndex_IndexingCompleted(object sender, EventArgs e)
        {
            if (isMappingFile)
            {
                isMappingFile = false;

                if (mapDtIndex != null)
                {
                    // The date list is locked while its first and last keys are read. With keys at
                    // 08:00 and 17:30 the scope becomes 08:00 to 17:30, and an empty list keeps
                    // MinValue and MaxValue.
                    lock (mapDtIndex.DateItemList)
                    {
                        if (mapDtIndex.DateItemList.Count > 0)
                        {
                            startScopeDt = mapDtIndex.DateItemList[0].Key;
                            endScopeDt = mapDtIndex.DateItemList[mapDtIndex.DateItemList.Count - 1].Key;
                        }
                    }
                }
            }

            if (IndexingCompleted != null)
            {
                IndexingCompleted(this, e);
            }
        }

        /// <summary>
        /// Sorting progress from the active map is passed on unchanged as this class's own events.
        /// </summary>
        private void mapCacheGenerator_SortingStarted(object sender, EventArgs e)
        {
            broadcastSortingStarted();
        }

        private void mapCacheGenerator_SortingCompleted(object sender, EventArgs e)
        {
            broadcastSortingCompleted();
        }
        #endregion

        #region broadcastEvloaded
        private void broadcastEventLoaded()
        {
            if (EventLoaded != null)
            {
                EventLoaded(this, EventArgs.Empty);
            }
        }
        #endregion
        #region broadcast SortingStarted and SortingCompleted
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
    }

    /// <summary>
    /// Carries the title and body of a CSV export failure to CSVExportError handlers. Both are set
    /// once in the constructor and are read-only after that.
    /// </summary>
    public class CSVExportErrorEventArgs : EventArgs
    {
        public string Title
        {
            get
            {
                return title;
            }
        }
        public string Body
        {
            get
            {
                return body;
            }
        }

        private string title = "";
        private string body = "";
        public CSVExportErrorEventArgs(string title, string body)
        {
            this.title = title;
            this.body = body;
        }
    }
}
