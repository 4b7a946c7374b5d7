using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataVille
{
    /// <summary>
    /// Status window. Shows the Hard Cash, KeyStrokes and XP of UserState.Instance as they were
    /// at the last UpdateStatus.
    /// </summary>
    public class StatusMDI : Form
    {
        private IContainer components;
        private Label lblHardCash;
        private Label lblKeyStrokes;
        private Label lblXP;

        /// <summary>
        /// Holds the most recently constructed status window, which the Instance property returns.
        /// </summary>
        private static StatusMDI s_zInstance;

        public StatusMDI()
        {
            InitializeComponent();
            s_zInstance = this;
            UpdateStatus();
        }

        public static StatusMDI Instance
        {
            get
            {
                return s_zInstance;
            }
        }

        /// <summary>
        /// Shows the current values of UserState.Instance.
        /// </summary>
        public void UpdateStatus()
        {
            UserState uS = UserState.Instance;

            lblHardCash.Text = "Hard Cash: " + uS.HardCash;
            lblKeyStrokes.Text = "KeyStrokes: " + uS.KeyStrokes;
            lblXP.Text = "XP: " + uS.XP;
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
            this.lblHardCash = new System.Windows.Forms.Label();
            this.lblKeyStrokes = new System.Windows.Forms.Label();
            this.lblXP = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHardCash
            // 
            this.lblHardCash.Location = new System.Drawing.Point(12, 12);
            this.lblHardCash.Name = "lblHardCash";
            this.lblHardCash.Size = new System.Drawing.Size(176, 23);
            this.lblHardCash.TabIndex = 0;
            // 
            // lblKeyStrokes
            // 
            this.lblKeyStrokes.Location = new System.Drawing.Point(12, 41);
            this.lblKeyStrokes.Name = "lblKeyStrokes";
            this.lblKeyStrokes.Size = new System.Drawing.Size(176, 23);
            this.lblKeyStrokes.TabIndex = 1;
            // 
            // lblXP
            // 
            this.lblXP.Location = new System.Drawing.Point(12, 70);
            this.lblXP.Name = "lblXP";
            this.lblXP.Size = new System.Drawing.Size(176, 23);
            this.lblXP.TabIndex = 2;
            // 
            // StatusMDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 242);
            this.Controls.Add(this.lblXP);
            this.Controls.Add(this.lblKeyStrokes);
            this.Controls.Add(this.lblHardCash);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "StatusMDI";
            this.Text = "Status";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
