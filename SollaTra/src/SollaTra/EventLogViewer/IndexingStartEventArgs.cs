/*
 * Event data for an indexing start: a title and a total item count, fixed at construction.
 */
using System;

namespace SollaTra.EventLogViewer
{
	public class IndexingStartEventArgs : EventArgs
	{
		public string Title
		{
			get
			{
				return title;
			}
		}

		public long TotalItems
		{
			get
			{
				return totalItems;
			}
		}

		/// <summary>
		/// The constructor always overwrites this, so a null argument leaves Title null.
		/// </summary>
		private string title = "";

		private long totalItems;

		public IndexingStartEventArgs(string title, long totalItems)
		{
			this.title = title;
			this.totalItems = totalItems;
		}
	}
}
