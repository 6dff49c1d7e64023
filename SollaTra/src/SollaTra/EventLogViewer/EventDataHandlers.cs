/*
 * Delegate signatures pairing a sender with indexing-start, items-indexed or CSV-export-error
 * event arguments.
 */
namespace SollaTra.EventLogViewer
{
    public delegate void IndexingStartHandler(object sender, IndexingStartEventArgs e);
    public delegate void ItemIndexedHandler(object sender, ItemsIndexedEventArgs e);
    public delegate void CSVExportEventHandler(object sender, CSVExportErrorEventArgs e);
}
