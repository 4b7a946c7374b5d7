using System;
using System.Collections;
using System.Windows.Forms;

namespace Support.UI
{
	/// <summary>
	/// Static helpers for ListView controls. The private constructor keeps the class from being
	/// instantiated.
	/// </summary>
	public class ListViewAssist
	{	
		private ListViewAssist()
		{
		}

		#region" MoveListViewItems "
		
		/// <summary>
		/// MoveListViewItems
		/// 
		/// moves selected items up or down in a list view control.
		/// 
		/// the behavior of this routine is a little wierd with groups
		/// of selected items and what row they'll end up being moved to
		/// it just seems to work well and you probably won't notice anything
		/// odd about it
		/// 
		/// </summary>
		/// <param name="lv"></param>
        /// <param name="nAmount"></param>
		public static void MoveListViewItems( ListView lv, int nAmount )
		{
			ArrayList alItems		  = null;
			ListViewItem lvItemTemp	  = null;
			bool bAdded				  = false;
			int nOldRow				  = 0;
			int nCurrentCount		  = 0; 
			int index				  = -1;

			// nothing selected, nothing to do
			if ( 0 >= lv.SelectedItems.Count ) return;

			// alItems collects the selected items. The loop below walks them in selection order
			// and places them by row index.
			alItems = new ArrayList( );

			// sort items added to the array
			// in the order for this operation
			for( int i = 0; i < lv.SelectedItems.Count; i++ )
			{
				bAdded = false;

				for( int j = 0; j < alItems.Count; j++ )
				{
					// The item goes in before the first one with a higher row, so alItems stays
					// in row order and holds each selected item once.
					if( lv.SelectedItems[i].Index < ((ListViewItem)alItems[j]).Index )
					{
						alItems.Insert( j, lv.SelectedItems[i] );
						bAdded = true;
						break;
					}
				}

				if(! bAdded )
				{
					alItems.Add( lv.SelectedItems[i] );
				}
			}

			if( 0 > nAmount )
			{
				// When the first item already sits on row 0, it cannot move up. The first item
				// that is not part of the contiguous block at the top becomes the start.
				if( 0 == ((ListViewItem)alItems[0]).Index )
				{					
					for( int i = 1; i < alItems.Count; i++ )
					{						
						if( ((ListViewItem)alItems[i]).Index != i )
						{
							index = i;
							break;
						}
					}
				}
				else
				{
					index = 0;
				}
			}
			else if ( 0 < nAmount )
			{
				// When the last item sits on the bottom row, items packed against the bottom stay
				// put. The search walks back to the first item that breaks that run.
				if(( lv.Items.Count - 1 ) == ((ListViewItem)alItems[alItems.Count - 1]).Index )
				{	
					nCurrentCount = lv.Items.Count - 2;

					for( int i = alItems.Count - 2; i > -1; i-- )
					{
						if( ((ListViewItem)alItems[i]).Index != nCurrentCount )
						{
							index = i;
							break;
						}
						nCurrentCount--;
					}
				}
				else
				{
					index = alItems.Count - 1;
				}
			}

			// index stays -1 when nAmount is zero or when every selected item is already against
			// the edge.
			if( -1 == index ) return;

			if( 0 < nAmount )
			{
				while( -1 < index )
				{
					lvItemTemp = (ListViewItem)alItems[ index ];
					nOldRow = lvItemTemp.Index;

					lv.Items.RemoveAt( nOldRow );
					// Removing before inserting shifts every later row up by one. So nOldRow +
					// nAmount is measured against the shortened list. The selected items after this one
					// still need the rows below it, so it stops above them.
					lv.Items.Insert( Math.Min( lv.Items.Count - ( alItems.Count - 1 - index ), nOldRow + nAmount ), lvItemTemp );

					// index steps by one item whatever nAmount is, from the end toward index 0.
					index--;
				}
			}

			if( 0 > nAmount )
			{
				while( index < alItems.Count )
				{
					lvItemTemp = (ListViewItem)alItems[ index ];
					nOldRow = lvItemTemp.Index;

					lv.Items.RemoveAt( nOldRow );
					// The selected items before this one hold the rows above it, so it stops below them.
					lv.Items.Insert( Math.Max( index, nOldRow + nAmount ), lvItemTemp );

					index++;
				}
			}
		}
		
		#endregion
		
		#region" AddColumn "
		
		/// <summary>
		/// AddColumn
		/// 
		/// adds a ColumnHeader to the ListView's column collection
		/// 
		///	
		/// </summary>
		/// <param name="sHeader">column header text</param>
		/// <param name="nWidth">column width</param>
		/// <param name="lView">ListView control</param>
		public static ColumnHeader	AddColumn( string sHeader, int nWidth, ListView lView )
		{
			ColumnHeader	col = new ColumnHeader( );
			col.Text	= sHeader;
			col.Width	= nWidth;
			lView.Columns.Add(col);

			return col;
		}

        /// <summary>
        /// ResizeColumnHeaders
        /// 
        /// utility to resize a ListView column depending on columns view state
        /// will try to distribute all columns evenly across the listview
        /// doesn't work for small initial listview sizes
        /// 
        /// </summary>
        /// <param name="lvInput"></param>
        public static void ResizeColumnHeaders( ListView lvInput )
        {
            // Without columns there is nothing to scale. A zero client width would collapse every
            // column to 0.
            if (0 == lvInput.Columns.Count)
                return;

            float[] fWidths;
            int nCompleteWidth, i, j, k;

            if (0 == lvInput.ClientSize.Width)
                return;

            // Hiding the control and suspending layout keeps it from repainting once for each
            // column width that changes.
            lvInput.Visible = false;
            lvInput.SuspendLayout();

            fWidths = new float[lvInput.Columns.Count];
            nCompleteWidth = 0;

            for (i = 0; i < lvInput.Columns.Count; ++i)
            {
                nCompleteWidth += lvInput.Columns[i].Width;
            }

            for (j = 0; j < lvInput.Columns.Count; ++j)
            {
                // Each column keeps its share of the total. For example, widths 80 and 240 give
                // 0.25 and 0.75, so a 400 wide client becomes 100 and 300.
                fWidths[j] = (float)lvInput.Columns[j].Width / nCompleteWidth;
            }

            for (k = 0; k < lvInput.Columns.Count; ++k)
            {
                // Truncating to int can leave a few pixels unused on the right.
                lvInput.Columns[k].Width = (int)(fWidths[k] * lvInput.ClientSize.Width);
            }

            lvInput.ResumeLayout();
            lvInput.Visible = true;
        }
		
		#endregion
	}
}
