using System;
using System.Collections;
using System.Windows.Forms;
using NnmMessaging.Util;

namespace XrtConfigurationTool.FormUtil
{
    /// <summary>
    /// Sorts list view rows by one column, as numbers or as text after the column's Tag
    /// (CommonConfig.SORT_TYPE); a number column compares the leading number of each cell, so
    /// talk path ranges such as "2-5,9" sort by their first id.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn = 0;
        public SortOrder Order = SortOrder.None;

        public int Compare(object x, object y)
        {
            ListViewItem a = (ListViewItem)x;
            ListViewItem b = (ListViewItem)y;
            string ta = a.SubItems.Count > SortColumn ? a.SubItems[SortColumn].Text : "";
            string tb = b.SubItems.Count > SortColumn ? b.SubItems[SortColumn].Text : "";

            int result;
            object sortType = a.ListView != null ? a.ListView.Columns[SortColumn].Tag : null;
            if (sortType is CommonConfig.SORT_TYPE && (CommonConfig.SORT_TYPE)sortType == CommonConfig.SORT_TYPE.SORT_NUMERIC)
            {
                result = LeadingNumber(ta).CompareTo(LeadingNumber(tb));
            }
            else
            {
                result = String.Compare(ta, tb, StringComparison.CurrentCultureIgnoreCase);
            }

            if (Order == SortOrder.Descending)
            {
                result = -result;
            }
            else if (Order == SortOrder.None)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// An empty cell sorts before every number.
        /// </summary>
        private static long LeadingNumber(string s)
        {
            int end = 0;
            while (end < s.Length && char.IsDigit(s[end]))
            {
                end++;
            }
            return end == 0 ? -1 : long.Parse(s.Substring(0, end));
        }
    }
}
