/*
 * Tests ListViewAssist on bare ListViews: moving the selected rows by an amount, adding a column,
 * and spreading the column widths over the client width. Move builds a list of six rows named 0 to
 * 5, selects the given rows, moves them and returns the new order as one string.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Support.UI;
using Xunit;

namespace DataVille.Tests
{
    public class ListViewAssistTests
    {
        /// <summary>
        /// Selects the given rows of six, moves them, and returns the new order.
        /// </summary>
        private static string Move(int nAmount, params int[] anRows)
        {
            ListView zList = new ListView { MultiSelect = true };
            zList.CreateControl();
            zList.Items.AddRange("012345".Select(cName => new ListViewItem(cName.ToString())).ToArray());
            foreach (int nRow in anRows)
                zList.Items[nRow].Selected = true;
            ListViewAssist.MoveListViewItems(zList, nAmount);
            return string.Concat(zList.Items.Cast<ListViewItem>().Select(zItem => zItem.Text));
        }

        [Fact]
        public void MoveListViewItemsMovesTheSelectionByTheAmountUntilAnEdge()
        {
            // In "012345", rows 1, 3 and 4 each move up one to give "103425", or down one to give
            // "021534".
            Assert.Equal("103425", Move(-1, 1, 3, 4));
            Assert.Equal("021534", Move(1, 1, 3, 4));
            // If a selected row already sits at the edge it moves toward, no row moves.
            Assert.Equal("012345", Move(-1, 0, 1));
            Assert.Equal("012345", Move(1, 4, 5));
            // Moving by 2 stops at the edge: rows 1 and 2 can rise only one place ("120345"), and
            // row 4 can fall only one place ("012354").
            Assert.Equal("024153", Move(2, 1, 3));
            Assert.Equal("120345", Move(-2, 1, 2));
            Assert.Equal("012354", Move(2, 4));
        }

        [Fact]
        public void AddColumnAddsAndReturnsTheColumn()
        {
            ListView zList = new ListView();
            // AddColumn adds the header and returns it, with the given text and width.
            ColumnHeader zColumn = ListViewAssist.AddColumn("Name", 80, zList);
            Assert.Same(zColumn, zList.Columns[0]);
            Assert.Equal("Name", zColumn.Text);
            Assert.Equal(80, zColumn.Width);
        }

        [Fact]
        public void ResizeColumnHeadersSpreadsTheWidthsInProportion()
        {
            ListView zList = new ListView { BorderStyle = BorderStyle.None, ClientSize = new Size(400, 100) };
            // Called on a list with no columns, it must not throw.
            ListViewAssist.ResizeColumnHeaders(zList);
            ListViewAssist.AddColumn("A", 80, zList);
            ListViewAssist.AddColumn("B", 240, zList);
            // Widths 80 and 240 add up to 320; scaled to the 400 client width by 400/320 = 1.25,
            // they become 100 and 300.
            ListViewAssist.ResizeColumnHeaders(zList);
            Assert.Equal(new[] { 100, 300 }, new[] { zList.Columns[0].Width, zList.Columns[1].Width });

            // With a client width of 0, the widths stay at 100 and 300.
            zList.ClientSize = new Size(0, 100);
            ListViewAssist.ResizeColumnHeaders(zList);
            Assert.Equal(new[] { 100, 300 }, new[] { zList.Columns[0].Width, zList.Columns[1].Width });
        }
    }
}
