using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataVille
{
    /// <summary>
    /// Main window. An MDI container that opens the spreadsheet, the status window and the shop
    /// side by side, and applies the Resize unlock to the spreadsheet.
    /// </summary>
    public class DataVilleMDI : Form
    {
        private IContainer components;

        /// <summary>
        /// Holds the most recently constructed main window, which the Instance property returns.
        /// </summary>
        private static DataVilleMDI s_zInstance;

        public DataVilleMDI()
        {
            InitializeComponent();
            s_zInstance = this;
        }

        public static DataVilleMDI Instance
        {
            get
            {
                return s_zInstance;
            }
        }

        void DataVilleMDI_Load(object sender, EventArgs e)
        {
            DataSheetMDI zDataSheet = new DataSheetMDI();
            StatusMDI zStatus = new StatusMDI();
            BuyStuffMDI zBuyStuff = new BuyStuffMDI();

            UpdateUnlocks();

            // The sheet takes the top, the status window and the shop sit side by side below it.
            ShowChild(zDataSheet, new Point(0, 0));
            ShowChild(zStatus, new Point(0, zDataSheet.Bottom));
            ShowChild(zBuyStuff, new Point(zStatus.Right, zDataSheet.Bottom));
        }

        private void ShowChild(Form zChild, Point zLocation)
        {
            zChild.MdiParent = this;
            zChild.StartPosition = FormStartPosition.Manual;
            zChild.Location = zLocation;
            zChild.Show();
        }

        /// <summary>
        /// Applies the purchased Resize flag: the spreadsheet keeps a fixed border and no maximize
        /// box until Resize is bought.
        /// </summary>
        public void UpdateUnlocks()
        {
            bool bResize = UserState.Instance.AllowResize;

            DataSheetMDI.Instance.FormBorderStyle = bResize ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            DataSheetMDI.Instance.MaximizeBox = bResize;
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
            this.SuspendLayout();
            // 
            // DataVilleMDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(940, 620);
            this.IsMdiContainer = true;
            this.Name = "DataVilleMDI";
            this.Text = "DataVille";
            this.Load += new System.EventHandler(this.DataVilleMDI_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
