using System.Windows.Forms;
using Xunit;

namespace DataVille.Tests
{
    public class BuyStuffTests
    {
        [Fact]
        public void BuyKeyStrokesAddsFiftyForFourAnyNumberOfTimes()
        {
            using (Ui ui = new Ui())
            {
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
