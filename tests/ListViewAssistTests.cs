using System.Drawing;
using System.Windows.Forms;
using Support.UI;
using Xunit;

namespace DataVille.Tests
{
    public class ListViewAssistTests
    {
        [Fact]
        public void AddColumnAddsAndReturnsTheColumn()
        {
            ListView zList = new ListView();
            ColumnHeader zColumn = ListViewAssist.AddColumn("Name", 80, zList);
            Assert.Same(zColumn, zList.Columns[0]);
            Assert.Equal("Name", zColumn.Text);
            Assert.Equal(80, zColumn.Width);
        }

        [Fact]
        public void ResizeColumnHeadersSpreadsTheWidthsInProportion()
        {
            ListView zList = new ListView { BorderStyle = BorderStyle.None, ClientSize = new Size(400, 100) };
            ListViewAssist.ResizeColumnHeaders(zList);
            ListViewAssist.AddColumn("A", 80, zList);
            ListViewAssist.AddColumn("B", 240, zList);
            ListViewAssist.ResizeColumnHeaders(zList);
            Assert.Equal(new[] { 100, 300 }, new[] { zList.Columns[0].Width, zList.Columns[1].Width });

            zList.ClientSize = new Size(0, 100);
            ListViewAssist.ResizeColumnHeaders(zList);
            Assert.Equal(new[] { 100, 300 }, new[] { zList.Columns[0].Width, zList.Columns[1].Width });
        }
    }
}
