/*
 * Sells upgrades for the player's hard cash in a fixed-size window of buttons. Each click handler
 * first runs QueryBuy, which checks the balance, asks for confirmation and deducts the cost. Only
 * when that succeeds does the handler set a flag on the shared UserState.Instance, push it to the
 * form that applies it, and call UpdateUnlockState to grey out the button just bought. The sort
 * and shifted-character unlocks push nothing, because DataSheetMDI reads those flags itself when a
 * column is clicked or a key is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataVille
{
    public class BuyStuffMDI : Form
    {
        private IContainer components;
        private Button btnUnlockResize;
        private Button btnUnlockRowDelete;
        private Button btnUnlockSort;
        private Button btnUnlockMultiSelect;
        private Button btnUnlockGridLines;
        private Button btnUnlockShiftKey;
        private Button btnBuyKeyStrokes;

        public BuyStuffMDI()
        {
            InitializeComponent();
        }

        private void btnUnlockGridLines_Click(object sender, EventArgs e)
        {
            if (!QueryBuy(30))
                return;

            UserState.Instance.ShowGridLines = true;
            DataSheetMDI.Instance.UpdateUnlocks();

            UpdateUnlockState();
        }

        private void btnUnlockMultiSelect_Click(object sender, EventArgs e)
        {
            if (!QueryBuy(41))
                return;

            UserState.Instance.AllowMultiSelect = true;
            DataSheetMDI.Instance.UpdateUnlocks();

            UpdateUnlockState();
        }

        private void btnUnlockSort_Click(object sender, EventArgs e)
        {
            if (!QueryBuy(70))
                return;

            UserState.Instance.AllowSort = true;
            UpdateUnlockState();
        }

        private void btnUnlockRowDelete_Click(object sender, EventArgs e)
        {
            if (!QueryBuy(40))
                return;

            UserState.Instance.AllowRowDelete = true;
            DataSheetMDI.Instance.UpdateUnlocks();

            UpdateUnlockState();
        }

        private void btnUnlockResize_Click(object sender, EventArgs e)
        {
            if (!QueryBuy(20))
                return;

            UserState.Instance.AllowResize = true;
            DataVilleMDI.Instance.UpdateUnlocks();

            UpdateUnlockState();
        }

        private void btnUnlockShiftKey_Click(object sender, EventArgs e)
        {
            if (!QueryBuy(6))
                return;

            UserState.Instance.EnableShiftKey = true;
            UpdateUnlockState();
        }

        private void btnBuyKeyStrokes_Click(object sender, EventArgs e)
        {
            if (!QueryBuy(4))
                return;

            // Keystrokes are a consumable rather than a one-time unlock: UpdateUnlockState never
            // disables this button, so it can be bought again and again, adding 50 each time.
            UserState.Instance.KeyStrokes += 50;
            StatusMDI.Instance.UpdateStatus();
        }


        /// <summary>
        /// Returns true only when the player can afford nCost and answers Yes, and by then the cost
        /// has already been subtracted and the status window refreshed. The check is inclusive:
        /// with 30 hard cash a cost of 30 is allowed and leaves 0, while 29 shows the refusal box
        /// and returns false without charging anything.
        /// </summary>
        private bool QueryBuy(int nCost)
        {
            if (UserState.Instance.HardCash >= nCost)
            {
                if (DialogResult.Yes == MessageBox.Show(this, "This will cost " + nCost + " hard cash. You know you want/need it, right?", "Buy It!", MessageBoxButtons.YesNo))
                {
                    UserState.Instance.HardCash -= nCost;
                    StatusMDI.Instance.UpdateStatus();
                    return true;
                }
            }
            else
            {
                MessageBox.Show(this, "You are poor. Please send real money to get some hard cash." + Environment.NewLine + Environment.NewLine + "K THX GET BACK TO YOUR CONTRACT WORK", "You are a Hobo. You need " + nCost + " hard cash!");
            }

            return false;
        }

        /// <summary>
        /// Each unlock button stays enabled only while its flag is still false, so no feature can
        /// be bought twice; the keystroke button is left alone.
        /// </summary>
        public void UpdateUnlockState()
        {
            UserState uS = UserState.Instance;

            btnUnlockGridLines.Enabled = !uS.ShowGridLines;
            btnUnlockMultiSelect.Enabled = !uS.AllowMultiSelect;
            btnUnlockResize.Enabled = !uS.AllowResize;
            btnUnlockRowDelete.Enabled = !uS.AllowRowDelete;
            btnUnlockShiftKey.Enabled = !uS.EnableShiftKey;
            btnUnlockSort.Enabled = !uS.AllowSort;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUnlockResize = new System.Windows.Forms.Button();
            this.btnUnlockRowDelete = new System.Windows.Forms.Button();
            this.btnUnlockSort = new System.Windows.Forms.Button();
            this.btnUnlockMultiSelect = new System.Windows.Forms.Button();
            this.btnUnlockGridLines = new System.Windows.Forms.Button();
            this.btnUnlockShiftKey = new System.Windows.Forms.Button();
            this.btnBuyKeyStrokes = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnUnlockResize
            // 
            this.btnUnlockResize.Location = new System.Drawing.Point(12, 41);
            this.btnUnlockResize.Name = "btnUnlockResize";
            this.btnUnlockResize.Size = new System.Drawing.Size(268, 23);
            this.btnUnlockResize.TabIndex = 0;
            this.btnUnlockResize.Text = "Unlock Resize (Contracts / Spreadsheet)";
            this.btnUnlockResize.UseVisualStyleBackColor = true;
            this.btnUnlockResize.Click += new System.EventHandler(this.btnUnlockResize_Click);
            // 
            // btnUnlockRowDelete
            // 
            this.btnUnlockRowDelete.Location = new System.Drawing.Point(12, 70);
            this.btnUnlockRowDelete.Name = "btnUnlockRowDelete";
            this.btnUnlockRowDelete.Size = new System.Drawing.Size(268, 23);
            this.btnUnlockRowDelete.TabIndex = 1;
            this.btnUnlockRowDelete.Text = "Unlock Row Delete";
            this.btnUnlockRowDelete.UseVisualStyleBackColor = true;
            this.btnUnlockRowDelete.Click += new System.EventHandler(this.btnUnlockRowDelete_Click);
            // 
            // btnUnlockSort
            // 
            this.btnUnlockSort.Location = new System.Drawing.Point(12, 99);
            this.btnUnlockSort.Name = "btnUnlockSort";
            this.btnUnlockSort.Size = new System.Drawing.Size(268, 23);
            this.btnUnlockSort.TabIndex = 2;
            this.btnUnlockSort.Text = "Unlock Sort";
            this.btnUnlockSort.UseVisualStyleBackColor = true;
            this.btnUnlockSort.Click += new System.EventHandler(this.btnUnlockSort_Click);
            // 
            // btnUnlockMultiSelect
            // 
            this.btnUnlockMultiSelect.Location = new System.Drawing.Point(12, 128);
            this.btnUnlockMultiSelect.Name = "btnUnlockMultiSelect";
            this.btnUnlockMultiSelect.Size = new System.Drawing.Size(268, 23);
            this.btnUnlockMultiSelect.TabIndex = 3;
            this.btnUnlockMultiSelect.Text = "Unlock Multi-Select";
            this.btnUnlockMultiSelect.UseVisualStyleBackColor = true;
            this.btnUnlockMultiSelect.Click += new System.EventHandler(this.btnUnlockMultiSelect_Click);
            // 
            // btnUnlockGridLines
            // 
            this.btnUnlockGridLines.Location = new System.Drawing.Point(12, 157);
            this.btnUnlockGridLines.Name = "btnUnlockGridLines";
            this.btnUnlockGridLines.Size = new System.Drawing.Size(268, 23);
            this.btnUnlockGridLines.TabIndex = 4;
            this.btnUnlockGridLines.Text = "Unlock Gridlines";
            this.btnUnlockGridLines.UseVisualStyleBackColor = true;
            this.btnUnlockGridLines.Click += new System.EventHandler(this.btnUnlockGridLines_Click);
            // 
            // btnUnlockShiftKey
            // 
            this.btnUnlockShiftKey.Location = new System.Drawing.Point(12, 12);
            this.btnUnlockShiftKey.Name = "btnUnlockShiftKey";
            this.btnUnlockShiftKey.Size = new System.Drawing.Size(268, 23);
            this.btnUnlockShiftKey.TabIndex = 5;
            this.btnUnlockShiftKey.Text = "Unlock Shifted Characters (+25 XP per contract)";
            this.btnUnlockShiftKey.UseVisualStyleBackColor = true;
            this.btnUnlockShiftKey.Click += new System.EventHandler(this.btnUnlockShiftKey_Click);
            // 
            // btnBuyKeyStrokes
            // 
            this.btnBuyKeyStrokes.Location = new System.Drawing.Point(12, 207);
            this.btnBuyKeyStrokes.Name = "btnBuyKeyStrokes";
            this.btnBuyKeyStrokes.Size = new System.Drawing.Size(268, 23);
            this.btnBuyKeyStrokes.TabIndex = 6;
            this.btnBuyKeyStrokes.Text = "Buy KeyStrokes";
            this.btnBuyKeyStrokes.UseVisualStyleBackColor = true;
            this.btnBuyKeyStrokes.Click += new System.EventHandler(this.btnBuyKeyStrokes_Click);
            // 
            // BuyStuffMDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 242);
            this.Controls.Add(this.btnBuyKeyStrokes);
            this.Controls.Add(this.btnUnlockShiftKey);
            this.Controls.Add(this.btnUnlockGridLines);
            this.Controls.Add(this.btnUnlockMultiSelect);
            this.Controls.Add(this.btnUnlockSort);
            this.Controls.Add(this.btnUnlockRowDelete);
            this.Controls.Add(this.btnUnlockResize);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "BuyStuffMDI";
            this.Text = "Buy Stuff!";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
