using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace SollaTra
{
  public class SortWrapper
  {
    /// <summary>
    /// SortWrapper helps to sort a column in list view by comparing variable types.
    /// </summary>
    public SortWrapper(ListViewItem Item, int iColumn)
    {
      sortItem = Item;
      sortColumn = iColumn;
    }

    /// <summary>
    /// Property proides the comparison string.
    /// </summary>
    public string Text
    {
      get { return sortItem.SubItems[sortColumn].Text; }
    }

    /// <summary>
    /// SortWrapper.SortComparer helps to sort  a column in list view by comparing 
    /// variable types. 
    /// </summary>
    public class SortComparer : IComparer
    {
      private bool ascending;

      // SortComparer constructor
      public SortComparer(bool asc)
      {
        ascending = asc;
      }

      // Comparer interface method to compare the next two sort columns.
      public int Compare(Object x, Object y)
      {
        // convert objects to a SortWrapper and compare them
        SortWrapper a = (SortWrapper)x;
        SortWrapper b = (SortWrapper)y;
        int iResult = 0;
        // Column 0 is compared as whole numbers so that "10" sorts after "9". Every other column
        // falls back to text comparison.
        if(a.sortColumn == 0) 
        {
          // Convert.ToInt32 throws on text that is not a whole number or lies outside the Int32
          // range. It returns 0 for a null string. One bad cell in column 0 stops the whole sort.
          int value1 = Convert.ToInt32(a.sortItem.SubItems[ a.sortColumn].Text);
          int value2 = Convert.ToInt32(b.sortItem.SubItems[ b.sortColumn].Text);
          // CompareTo gives -1, 0 or 1, so multiplying by -1 reverses the order without overflow.
          // For values 3 and 7, ascending gives -1 and descending gives 1.
          iResult = value1.CompareTo(value2) * (ascending ? 1 : -1); // reverse the sort order
        }
        else
        {
          string string1 = a.sortItem.SubItems[ a.sortColumn].Text;
          string string2 = b.sortItem.SubItems[ b.sortColumn].Text;
          // String.CompareTo uses the current culture. Numbers stored as text in these columns
          // sort by character, so "10" comes before "9".
          iResult = string1.CompareTo(string2) * (ascending ? 1 : -1); // reverse the sort order
        }
        return iResult;
      }
    }

    /// <summary>
    /// Only the column index of the first argument is read during Compare. Both wrappers passed to
    /// one comparer must therefore hold the same column.
    /// </summary>
    internal ListViewItem sortItem;
    internal int sortColumn; 

  }


  public class SortWrapperSites
  {
    /// <summary>
    /// SortWrapper helps to sort a column in list view by comparing variable types.
    /// </summary>
    public SortWrapperSites(ListViewItem Item, int iColumn)
    {
      sortItem = Item;
      sortColumn = iColumn;
    }

    /// <summary>
    /// Property proides the comparison string.
    /// </summary>
    public string Text
    {
      get { return sortItem.SubItems[sortColumn].Text; }
    }

    /// <summary>
    /// SortWrapper.SortComparer helps to sort  a column in list view by comparing 
    /// variable types. 
    /// </summary>
    public class SortComparer : IComparer
    {
      private bool ascending;

      // SortComparer constructor
      public SortComparer(bool asc)
      {
        ascending = asc;
      }

      // Comparer interface method to compare the next two sort columns.
      public int Compare(Object x, Object y)
      {
        // convert objects to a SortWrapperSites and compare them
        SortWrapperSites a = (SortWrapperSites)x;
        SortWrapperSites b = (SortWrapperSites)y;
        int iResult = 0;
        // Unlike SortWrapper, this comparer treats the second column (index 1) as the numeric one,
        // and column 0 is compared as text.
        if(a.sortColumn == 1) 
        {
          int value1 = Convert.ToInt32(a.sortItem.SubItems[ a.sortColumn].Text);
          int value2 = Convert.ToInt32(b.sortItem.SubItems[ b.sortColumn].Text);
          iResult = value1.CompareTo(value2) * (ascending ? 1 : -1); // reverse the sort order
        }
        else
        {
          string string1 = a.sortItem.SubItems[ a.sortColumn].Text;
          string string2 = b.sortItem.SubItems[ b.sortColumn].Text;
          iResult = string1.CompareTo(string2) * (ascending ? 1 : -1); // reverse the sort order
        }
        return iResult;
      }
    }

    internal ListViewItem sortItem;
    internal int sortColumn; 

  }
}
