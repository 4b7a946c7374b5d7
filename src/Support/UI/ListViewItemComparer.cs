using System;
using System.Collections;
using System.Windows.Forms;

namespace Support.UI
{
	/// <summary>
	/// Compares ListViewItems by the text of one column, ascending or descending.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int m_nColumn;
		private bool m_bDescending;

		public ListViewItemComparer( int nColumn, bool bDescending )
		{
			m_nColumn = nColumn;
			m_bDescending = bDescending;
		}

		public int Compare( object x, object y )
		{
			int nResult = String.Compare( ((ListViewItem)x).SubItems[m_nColumn].Text, ((ListViewItem)y).SubItems[m_nColumn].Text );
			return m_bDescending ? -nResult : nResult;
		}

		/// <summary>
		/// SortColumn
		/// 
		/// sorts the rows of a list view by the text of the clicked column
		/// 
		/// </summary>
		/// <param name="lv"></param>
		/// <param name="e">the column click, e.Column is the column to sort by</param>
		/// <param name="bDescending">false sorts ascending</param>
		public static void SortColumn( ListView lv, ColumnClickEventArgs e, bool bDescending )
		{
			lv.ListViewItemSorter = new ListViewItemComparer( e.Column, bDescending );
			lv.Sort();
		}
	}
}
