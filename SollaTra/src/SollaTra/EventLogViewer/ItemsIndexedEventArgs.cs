/*
 * Event data reporting a count of newly indexed items, set once in the constructor and read-only
 * afterward.
 */
using System;

namespace SollaTra.EventLogViewer
{
	public class ItemsIndexedEventArgs : EventArgs
	{
		private long totalNewItemsIndexed;

		public long TotalNewItemsIndexed
		{
			get
			{
				return totalNewItemsIndexed;
			}
		}

		public ItemsIndexedEventArgs(long totalNewItemsIndexed)
		{
			this.totalNewItemsIndexed = totalNewItemsIndexed;
		}
	}
}
