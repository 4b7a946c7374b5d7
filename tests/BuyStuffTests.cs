/*
 * Tests the shop window through the Ui helper, which opens the game on a fresh UserState with 10
 * cash and answers each dialog by clicking the next queued button, or OK when none is queued. One
 * test checks that a one-time unlock is charged and applied only after a Yes and only when the
 * cash covers it. The other checks that keystrokes can be bought again and again.
 */
using System.Windows.Forms;
using Xunit;

namespace DataVille.Tests
{
    public class BuyStuffTests
    {
        [Fact]
        public void UnlockChargesOnlyOnYesAndWhenAffordable()
        {
            using (Ui ui = new Ui())
            {
                ui.State.HardCash = 30;
                // Answering No leaves the flag unset; that first prompt is Dialogs[0].
                ui.Click("btnUnlockGridLines", "No");
                Assert.False(ui.State.ShowGridLines);
                ui.Click("btnUnlockGridLines", "Yes");
                // The Yes click shows Dialogs[1]; a cost of 30 from 30 cash leaves exactly 0.
                Assert.Contains("This will cost 30 hard cash", ui.Dialogs[1]);
                Assert.True(ui.State.ShowGridLines && ui.List.GridLines);
                Assert.False(ui.Find<Button>("btnUnlockGridLines").Enabled);
                Assert.Equal("Hard Cash: 0", ui.Find<Label>("lblHardCash").Text);

                // With 0 cash and no answer queued, Ui clicks OK on the third dialog and the state
                // is unchanged.
                ui.Click("btnUnlockMultiSelect");
                Assert.Contains("You are poor", ui.Dialogs[2]);
                Assert.False(ui.State.AllowMultiSelect);
                Assert.Equal(0, ui.State.HardCash);
            }
        }

        [Fact]
        public void BuyKeyStrokesAddsFiftyForFourAnyNumberOfTimes()
        {
            using (Ui ui = new Ui())
            {
                // From 10 cash and 100 keystrokes, two purchases give 10 - 2×4 = 2 cash and 100 +
                // 2×50 = 200 keystrokes.
                ui.Click("btnBuyKeyStrokes", "Yes");
                ui.Click("btnBuyKeyStrokes", "Yes");
                Assert.Equal(2, ui.State.HardCash);
                Assert.Equal(200, ui.State.KeyStrokes);
                Assert.Equal("KeyStrokes: 200", ui.Find<Label>("lblKeyStrokes").Text);
                Assert.True(ui.Find<Button>("btnBuyKeyStrokes").Enabled);
            }
        }
    }
}
