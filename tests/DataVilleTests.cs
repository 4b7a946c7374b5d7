/*
 * Tests the main window: the three child windows it opens at start, the status text before and
 * after UpdateStatus, and the Resize unlock that UpdateUnlocks applies to the sheet.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DataVille.Tests
{
    public class DataVilleTests
    {
        [Fact]
        public void StartOpensTheThreeWindowsAndAFixedSheet()
        {
            using (Ui ui = new Ui())
            {
                // MdiChildren follows the order in which DataVilleMDI_Load calls ShowChild: sheet,
                // status, shop.
                Form[] azChildren = ui.Main.MdiChildren;
                Assert.Equal(new[] { typeof(DataSheetMDI), typeof(StatusMDI), typeof(BuyStuffMDI) }, azChildren.Select(zForm => zForm.GetType()));
                // The sheet sits at the top, status below it at x 0, and the shop at status's
                // right edge, so no two windows overlap.
                Assert.False(azChildren[0].Bounds.IntersectsWith(azChildren[1].Bounds) || azChildren[1].Bounds.IntersectsWith(azChildren[2].Bounds) || azChildren[0].Bounds.IntersectsWith(azChildren[2].Bounds));
                Assert.Equal(new[] { "Name", "Address", "City" }, ui.List.Columns.Cast<ColumnHeader>().Select(zColumn => zColumn.Text));
                // A fresh UserState has AllowResize false, and UpdateUnlocks during Load gives the
                // sheet a fixed border.
                Assert.Equal(FormBorderStyle.FixedSingle, ui.Sheet.FormBorderStyle);
                Assert.False(ui.List.GridLines || ui.List.MultiSelect || ui.Find<Button>("btnDeleteRow").Enabled);
            }
        }

        [Fact]
        public void StatusShowsTheStateAfterUpdateStatus()
        {
            using (Ui ui = new Ui())
            {
                // The labels keep the values from the last UpdateStatus, so the test calls it
                // again after changing the state.
                Assert.Equal("Hard Cash: 10", ui.Find<Label>("lblHardCash").Text);
                ui.State.HardCash = 3;
                ui.State.KeyStrokes = 7;
                ui.State.XP = 25;
                StatusMDI.Instance.UpdateStatus();
                Assert.Equal(new[] { "Hard Cash: 3", "KeyStrokes: 7", "XP: 25" }, new[] { "lblHardCash", "lblKeyStrokes", "lblXP" }.Select(strName => ui.Find<Label>(strName).Text));
            }
        }

        [Fact]
        public void UpdateUnlocksMakesTheSheetSizableAfterResize()
        {
            using (Ui ui = new Ui())
            {
                ui.State.AllowResize = true;
                // UpdateUnlocks reads AllowResize on each call, so the sheet becomes sizable and
                // gets its maximize box.
                DataVilleMDI.Instance.UpdateUnlocks();
                Assert.Equal(FormBorderStyle.Sizable, ui.Sheet.FormBorderStyle);
                Assert.True(ui.Sheet.MaximizeBox);
            }
        }
    }
}
