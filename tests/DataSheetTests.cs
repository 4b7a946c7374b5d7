using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DataVille.Tests
{
    public class DataSheetTests
    {
        [Fact]
        public void EscapeKeepsTheTextAndRefundsTheKeyStrokes()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("btnAddRow");
                ui.List.Items[0].SubItems[1].Text = "old";
                TextBox zEditor = ui.RightClick(0, 1);
                ui.Key(Keys.X, 'x');
                Assert.Equal("x", zEditor.Text);
                Assert.Equal(99, ui.State.KeyStrokes);
                ui.Key(Keys.Escape);
                Assert.False(zEditor.Visible);
                Assert.Equal("old", ui.List.Items[0].SubItems[1].Text);
                Assert.Equal("KeyStrokes: 100", ui.Find<Label>("lblKeyStrokes").Text);
            }
        }

        [Fact]
        public void ShiftedCharactersTypeOnlyAfterTheUnlock()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("btnAddRow");
                TextBox zEditor = ui.RightClick(0, 0);
                ui.Key(Keys.A | Keys.Shift, 'A');
                Assert.Equal("", zEditor.Text);
                Assert.Equal(99, ui.State.KeyStrokes);
                ui.State.EnableShiftKey = true;
                ui.Key(Keys.A | Keys.Shift, 'A');
                Assert.Equal("A", zEditor.Text);
            }
        }

        [Fact]
        public void XpFromF7UnlocksColumnsUpToTheLastName()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("btnAddRow");
                ui.RightClick(0, 0);
                for (int i = 0; i < 4; i++)
                    ui.Key(Keys.F7);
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
