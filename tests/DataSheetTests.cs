/*
 * Tests the spreadsheet through the Ui helper: adding and deleting rows, editing a cell in the
 * text editor that a right-click opens, the keystroke each typed key costs, save crashes driven by
 * queued Ui.Rolls, and the sort, shift and column unlocks. Each test starts from a fresh
 * UserState, so the sheet begins with three columns, 100 keystrokes, 10 cash and 0 XP.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DataVille.Tests
{
    public class DataSheetTests
    {
        [Fact]
        public void AddRowAddsOneEmptyCellPerColumn()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("btnAddRow");
                // At 0 XP, UnlockColumnIndex is Min(2 + 0/100, 7) = 2, so a new row gets one empty
                // cell each for Name, Address and City.
                Assert.Equal(new[] { "", "", "" }, ui.List.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(zCell => zCell.Text));
            }
        }

        [Fact]
        public void EditCostsAKeyStrokeEachAndEnterSavesIntoTheCell()
        {
            using (Ui ui = new Ui())
            {
                // A CrashPercent of 0 keeps the save from crashing, so no dialog appears.
                ui.State.CrashPercent = 0;
                ui.Click("btnAddRow");
                TextBox zEditor = ui.RightClick(0, 2);
                // Each character costs one keystroke: 100 - 3 = 97.
                ui.Key(Keys.A, 'a');
                ui.Key(Keys.B, 'b');
                ui.Key(Keys.C, 'c');
                Assert.Equal("KeyStrokes: 97", ui.Find<Label>("lblKeyStrokes").Text);
                ui.Key(Keys.Enter);
                Assert.False(zEditor.Visible);
                Assert.Equal(new[] { "", "", "abc" }, ui.List.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(zCell => zCell.Text));
                Assert.Empty(ui.Dialogs);
            }
        }

        [Fact]
        public void LastKeyStrokeIsSuppressedAndWhatWasTypedIsSaved()
        {
            using (Ui ui = new Ui())
            {
                // With 2 keystrokes, 'a' uses one and 'b' meets the last one; the test expects 'b'
                // to be dropped, the editor closed and "a" saved. The single dialog has an empty
                // title, so Ui records it starting with ": ".
                ui.State.KeyStrokes = 2;
                ui.Click("btnAddRow");
                TextBox zEditor = ui.RightClick(0, 0);
                ui.Key(Keys.A, 'a');
                ui.Key(Keys.B, 'b');
                Assert.False(zEditor.Visible);
                Assert.Equal("a", ui.List.Items[0].Text);
                Assert.StartsWith(": You are out of KeyStrokes", Assert.Single(ui.Dialogs));
            }
        }

        [Fact]
        public void CrashIsFixedByItOrByClickingAndTheTextStays()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("btnAddRow");
                ui.State.CrashPercent = 50;
                // Every Next call on Rolls returns the next queued number; 49 against a
                // CrashPercent of 50 makes the save crash.
                ui.State.GameRandom = new Ui.Rolls(49);
                ui.RightClick(0, 0);
                ui.Key(Keys.A, 'a');
                // Answering Yes pays to fix the crash: 10 - 4 = 6.
                ui.Key(Keys.Enter, '\0', "Yes");
                Assert.Equal("Hard Cash: 6", ui.Find<Label>("lblHardCash").Text);
                Assert.Single(ui.Dialogs);

                // Poorer than 4: OK, then one prompt for each roll above CrashPercent.
                ui.State.HardCash = 3;
                // Every Next call takes the next of these six numbers in order, so their order
                // decides which dialogs appear; the test expects four new ones after the first.
                ui.State.GameRandom = new Ui.Rolls(0, 51, 0, 99, 1, 50);
                ui.RightClick(0, 0);
                ui.Key(Keys.B, 'b');
                ui.Key(Keys.Enter);
                Assert.Equal(5, ui.Dialogs.Count);
                Assert.Contains("Trying to fix manually still!", ui.Dialogs[3]);
                Assert.Contains("Almost fixed", ui.Dialogs[4]);
                // Cash stays at 3 when nothing is paid, and the typed "b" is still saved.
                Assert.Equal(3, ui.State.HardCash);
                Assert.Equal("b", ui.List.Items[0].Text);
            }
        }

        [Fact]
        public void F6AndF7GiveCashAndXpForNoKeyStroke()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("btnAddRow");
                ui.RightClick(0, 0);
                // F6 and F7 cost no keystroke: together they take cash from 10 to 20 and XP from 0
                // to 25.
                ui.Key(Keys.F6);
                ui.Key(Keys.F7);
                Assert.Equal(new[] { "Hard Cash: 20", "KeyStrokes: 100", "XP: 25" }, new[] { "lblHardCash", "lblKeyStrokes", "lblXP" }.Select(strName => ui.Find<Label>(strName).Text));
            }
        }

        [Fact]
        public void DeleteRowRemovesTheSelectedRowsOnceUnlocked()
        {
            using (Ui ui = new Ui())
            {
                for (int i = 0; i < 3; i++)
                    ui.Click("btnAddRow");
                // Delete starts disabled, and setting the flags does not change the sheet until
                // Sheet.UpdateUnlocks applies them.
                Assert.False(ui.Find<Button>("btnDeleteRow").Enabled);
                ui.State.AllowRowDelete = true;
                ui.State.AllowMultiSelect = true;
                ui.Sheet.UpdateUnlocks();
                ListViewItem zMiddle = ui.List.Items[1];
                ui.List.Items[0].Selected = true;
                ui.List.Items[2].Selected = true;
                ui.Click("btnDeleteRow");
                // Rows 0 and 2 are selected, so only the middle row is left, as the same
                // ListViewItem object.
                Assert.Same(zMiddle, Assert.Single(ui.List.Items.Cast<ListViewItem>()));
            }
        }

        [Fact]
        public void EscapeKeepsTheTextAndRefundsTheKeyStrokes()
        {
            using (Ui ui = new Ui())
            {
                ui.Click("btnAddRow");
                ui.List.Items[0].SubItems[1].Text = "old";
                TextBox zEditor = ui.RightClick(0, 1);
                ui.Key(Keys.X, 'x');
                // Typing 'x' cost one keystroke; Escape must refund it and keep "old" in the cell.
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
                // Before EnableShiftKey, a shifted character is charged a keystroke but not typed.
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
                // The four F7 presses must bring XP to at least 100, so that Min(2 + XP/100, 7)
                // reaches 3; this adds the State column and a fourth cell to the existing row.
                for (int i = 0; i < 4; i++)
                    ui.Key(Keys.F7);
                Assert.Equal("State", ui.List.Columns[3].Text);
                Assert.Equal(4, ui.List.Items[0].SubItems.Count);
                // 2 + 10000/100 = 102, which is clamped to 7, the index of Company, the last of
                // the eight names.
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
                // Raise calls the protected OnColumnClick just as a header click would; before
                // AllowSort, the order stays "bca".
                Ui.Raise(ui.List, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("bca", string.Concat(ui.List.Items.Cast<ListViewItem>().Select(zItem => zItem.SubItems[1].Text)));
                ui.State.AllowSort = true;
                // Once AllowSort is set, the same click sorts the rows ascending by the text of
                // column 1.
                Ui.Raise(ui.List, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("abc", string.Concat(ui.List.Items.Cast<ListViewItem>().Select(zItem => zItem.SubItems[1].Text)));
            }
        }
    }
}
