using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DataVille.Tests
{
    public class DataSheetTests
    {
        [Fact]
        public void XpUnlocksColumnsUpToTheLastName()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("btnAddRow");
                ui.State.XP = 100;
                ui.Sheet.UpdateColumns();
                Assert.Equal("State", ui.List.Columns[3].Text);
                Assert.Equal(4, ui.List.Items[0].SubItems.Count);
                ui.State.XP = 10000;
                Assert.Equal((int)DataColumnNames.Company, ui.State.UnlockColumnIndex);
            }
        }

        [Fact]
        public void HeaderClickSortsOnlyAfterTheUnlock()
        {
            using (Ui ui = new Ui())
            {
                foreach (string strText in new[] { "b", "c", "a" })
                {
                    ui.Click("btnAddRow");
                    ui.List.Items[ui.List.Items.Count - 1].SubItems[1].Text = strText;
                }
                Ui.Raise(ui.List, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("bca", string.Concat(ui.List.Items.Cast<ListViewItem>().Select(zItem => zItem.SubItems[1].Text)));
                ui.State.AllowSort = true;
                Ui.Raise(ui.List, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("abc", string.Concat(ui.List.Items.Cast<ListViewItem>().Select(zItem => zItem.SubItems[1].Text)));
            }
        }
    }
}
