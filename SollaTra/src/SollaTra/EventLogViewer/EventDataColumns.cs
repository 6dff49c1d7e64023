using System.ComponentModel;

namespace SollaTra.EventLogViewer
{
    /// <summary>
    /// The columns of the event grid, in display order: the grid's column index is cast to this
    /// type, and the descriptions are the column names.
    /// </summary>
    public enum EVENT_DATA_COLUMNS
    {
        [Description("Time")]
        COL_TIMESTAMP = 0,
        [Description("Event Type")]
        COL_EVENTTYPE = 1,
        [Description("Details")]
        COL_DETAILS = 2
    }

    public enum EVENT_SORT_ORDERS
    {
        AS_RECEIVED,
        ASCENDING,
        DESCENDING
    }
}
