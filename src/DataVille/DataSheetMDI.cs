/*
 * Shows the player's spreadsheet as a details-view ListView whose cells are edited one at a time
 * through a hidden TextBox, with every keystroke charged against UserState.Instance. The
 * constructor stores the form in a static field so other forms reach it through Instance, for
 * example to call UpdateUnlocks after a purchase. A right-click opens the editor over a cell and
 * resets the per-edit keystroke count; KeyDown then charges each key, refunds on Escape, or
 * commits on Return with a random chance of a crash. Columns, grid lines, multi-select, row delete
 * and sorting are all gated by UserState values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace DataVille
{
    public class DataSheetMDI : Form
    {
        private IContainer components;
        private ListView listViewData;
        private Button btnAddRow;
        private TextBox textEditor;

        private static DataSheetMDI s_zInstance;
        /// <summary>
        /// Keys charged since the editor last opened; Escape gives back exactly this many.
        /// </summary>
        private int m_nUsedKeyStrokes;

        private Button btnDeleteRow;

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
            this.listViewData = new System.Windows.Forms.ListView();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.textEditor = new System.Windows.Forms.TextBox();
            this.btnDeleteRow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewData
            // 
            this.listViewData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewData.FullRowSelect = true;
            this.listViewData.HideSelection = false;
            this.listViewData.Location = new System.Drawing.Point(12, 12);
            this.listViewData.MultiSelect = false;
            this.listViewData.Name = "listViewData";
            this.listViewData.Size = new System.Drawing.Size(875, 221);
            this.listViewData.TabIndex = 0;
            this.listViewData.UseCompatibleStateImageBehavior = false;
            this.listViewData.View = System.Windows.Forms.View.Details;
            this.listViewData.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewData_MouseUp);
            this.listViewData.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewData_ColumnClick);
            this.listViewData.Click += new System.EventHandler(this.listViewData_Click);
            // 
            // btnAddRow
            // 
            this.btnAddRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddRow.Location = new System.Drawing.Point(12, 239);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(75, 23);
            this.btnAddRow.TabIndex = 1;
            this.btnAddRow.Text = "Add Row";
            this.btnAddRow.UseVisualStyleBackColor = true;
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // textEditor
            // 
            this.textEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEditor.Location = new System.Drawing.Point(230, 173);
            this.textEditor.Name = "textEditor";
            this.textEditor.Size = new System.Drawing.Size(100, 20);
            this.textEditor.TabIndex = 2;
            this.textEditor.Visible = false;
            this.textEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditor_KeyDown);
            // 
            // btnDeleteRow
            // 
            this.btnDeleteRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteRow.Enabled = false;
            this.btnDeleteRow.Location = new System.Drawing.Point(93, 239);
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteRow.TabIndex = 3;
            this.btnDeleteRow.Text = "Delete Row";
            this.btnDeleteRow.UseVisualStyleBackColor = true;
            this.btnDeleteRow.Click += new System.EventHandler(this.btnDeleteRow_Click);
            // 
            // DataSheetMDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 274);
            this.Controls.Add(this.btnDeleteRow);
            this.Controls.Add(this.textEditor);
            this.Controls.Add(this.btnAddRow);
            this.Controls.Add(this.listViewData);
            this.Name = "DataSheetMDI";
            this.Text = "Your Spreadsheet";
            this.Load += new System.EventHandler(this.DataSheetMDI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        public DataSheetMDI()
        {
            InitializeComponent();
            s_zInstance = this;
        }

        public static DataSheetMDI Instance
        {
            get
            {
                return s_zInstance;
            }
        }

        public ListView DataListView
        {
            get
            {
                return listViewData;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams zCreateParams = base.CreateParams;
                zCreateParams.ClassStyle |= 0x200;      //disables the close box
                return zCreateParams;
            }
        }




        void DataSheetMDI_Load(object sender, EventArgs e)
        {
            UpdateColumns();
        }

        /// <summary>
        /// Adds columns until the count reaches UnlockColumnIndex + 1, naming each by casting its
        /// index to DataColumnNames: with 3 columns and UnlockColumnIndex 4, columns 3 and 4 are
        /// added. Columns are never removed, so a lower index leaves the list unchanged.
        /// </summary>
        public void UpdateColumns()
        {
            for (int i = listViewData.Columns.Count; i <= UserState.Instance.UnlockColumnIndex; i++)
            {
                Support.UI.ListViewAssist.AddColumn(((DataColumnNames)i).ToString(), 80, listViewData);
            }

            // Rows made before new columns appeared get blank sub items so each row has one per
            // column; without them GetSubItemAt finds nothing in the new columns and the editor
            // cannot open there.
            foreach (ListViewItem item in listViewData.Items)
            {
                if (item.SubItems.Count < listViewData.Columns.Count)
                {
                    int nMissingCols = listViewData.Columns.Count - item.SubItems.Count;
                    for (int i = 0; i < nMissingCols;i++)
                    {
                        item.SubItems.Add(new ListViewItem.ListViewSubItem());
                    }
                }
            }
        }

        private void listViewData_Click(object sender, EventArgs e)
        {
   
        }

       
        private void btnAddRow_Click(object sender, EventArgs e)
        {
            // One empty string per current column gives the new row a sub item in each column,
            // matching the padding UpdateColumns adds.
            string[] astrRowItems = new string[listViewData.Columns.Count];

            for (int i = 0; i < astrRowItems.Length; i++)
            {
                astrRowItems[i] = string.Empty;
            }

            ListViewItem item = new ListViewItem(astrRowItems);
            item.BackColor = System.Drawing.Color.Wheat;
            listViewData.Items.Add(item);
        }

        private void textEditor_KeyDown(object sender, KeyEventArgs e)
        {
            UserState uS = UserState.Instance;

            ListViewItem.ListViewSubItem pSubItem = null;
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    textEditor.Hide();

                    //reclaim keystrokes on escape
                    uS.KeyStrokes += m_nUsedKeyStrokes;
                    StatusMDI.Instance.UpdateStatus();
                    break;
                case Keys.Return:
                    pSubItem = (ListViewItem.ListViewSubItem)textEditor.Tag;
                    pSubItem.Text = textEditor.Text;

                    textEditor.Hide();

                    // Next(100) yields 0 to 99, so CrashPercent acts as a percent chance: with 10,
                    // rolls 0 to 9 crash. The edit was already written to the sub item, so a crash
                    // does not undo it.
                    if (uS.GameRandom.Next(100) < uS.CrashPercent)
                    {
                        // Yes/No is offered only when at least 4 hard cash is available; otherwise
                        // the lone OK button leads to the manual path.
                        DialogResult res = MessageBox.Show(this, "Oh no! Your spreadsheet has crashed. The boss is angry!" + Environment.NewLine + Environment.NewLine + (uS.HardCash >= 4 ? 
                            "Pay " + 4 + " Hard Cash to get IT to fix it?" : "Oh no! You do NOT have the " + 4 + " hard cash necessary to get IT to fix it."), "SYSTEM CRASH!", uS.HardCash >= 4 ? MessageBoxButtons.YesNo : MessageBoxButtons.OK);
                            switch (res)
                            {
                                case DialogResult.No:
                                case DialogResult.OK:
                                    MessageBox.Show(this, "Trying to fix manually!");
                                    // The loop ends on a roll of at most CrashPercent, so with 10
                                    // each pass stops with chance 11 in 100, about eight extra
                                    // boxes on average.
                                    while (uS.GameRandom.Next(100) > uS.CrashPercent)
                                    {
                                        if (uS.RandomBool())
                                            MessageBox.Show(this, "Trying to fix manually still!");
                                        else
                                            MessageBox.Show(this, "Almost fixed, keep clicking!");
                                    }
                                    break;
                                case DialogResult.Yes:
                                    uS.HardCash -= 4;
                                    StatusMDI.Instance.UpdateStatus();
                                    break;
                            }
                              
                    }
                    break;
                //cheat
                case Keys.F6:
                    uS.HardCash += 10;
                    StatusMDI.Instance.UpdateStatus();
                    break;
                //cheat
                case Keys.F7:
                    uS.XP += 25;
                    UpdateColumns();
                    StatusMDI.Instance.UpdateStatus();
                    break;
                default:
                    // Every other key, shifted or suppressed ones included, costs one keystroke
                    // and is counted for a possible Escape refund.
                    m_nUsedKeyStrokes++;
                    uS.KeyStrokes -= 1;
                    StatusMDI.Instance.UpdateStatus();

                    // Shifted characters type nothing until the shop's unlock is bought.
                    if (e.Shift && !uS.EnableShiftKey)
                        e.SuppressKeyPress = true;

                    // KeyDown runs before the character is entered, so the key that spends the
                    // last keystroke is suppressed: with 1 left it drops to 0, the text is saved
                    // without that character and the editor closes.
                    if (uS.KeyStrokes <= 0)
                    {
                        //out of keystrokes
                        e.SuppressKeyPress = true;
                        pSubItem = (ListViewItem.ListViewSubItem)textEditor.Tag;
                        pSubItem.Text = textEditor.Text;
                        
                        textEditor.Hide();
                        MessageBox.Show(this, "You are out of KeyStrokes." + Environment.NewLine + "GO BUY MORE!"); 
                    }

                    break;
            }
        }

        private void btnDeleteRow_Click(object sender, EventArgs e)
        {
           if (listViewData.SelectedItems.Count > 0)
           {
               // The selection is copied first because removing items from Items also changes
               // SelectedItems, which would break enumerating it directly.
               List<ListViewItem> selectedItems = new List<ListViewItem>();

               foreach (ListViewItem item in listViewData.SelectedItems)
               {
                   selectedItems.Add(item);
               }

               foreach (ListViewItem item in selectedItems)
               {
                   listViewData.Items.Remove(item);
               }
           }
        }

        /// <summary>
        /// Applies the grid line, multi-select and row delete flags; sorting needs nothing here
        /// because the column click handler reads AllowSort itself.
        /// </summary>
        public void UpdateUnlocks()
        {
            UserState uS = UserState.Instance;

            listViewData.GridLines = uS.ShowGridLines;
            listViewData.MultiSelect = uS.AllowMultiSelect;
            btnDeleteRow.Enabled = uS.AllowRowDelete;
        }

        private void listViewData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point clientPoint = listViewData.PointToClient(Control.MousePosition);

                // A right-click with nothing selected selects the row under the pointer, if there
                // is one, so the edit can target it.
                if (listViewData.SelectedItems.Count == 0)
                {
                    ListViewItem itemAtMouse = listViewData.GetItemAt(clientPoint.X, clientPoint.Y);
                    if (itemAtMouse != null)
                    {
                        itemAtMouse.Selected = true;
                    }
                }

                // The editor opens only with exactly one row selected; with multi-select unlocked
                // and several rows chosen, a right-click does nothing.
                if (listViewData.SelectedItems.Count == 1)
                {
                    ListViewItem.ListViewSubItem subItemAtMouse = listViewData.SelectedItems[0].GetSubItemAt(clientPoint.X, clientPoint.Y);
                    if (subItemAtMouse == null)
                        return;
                    // The TextBox belongs to the form, not the list, so the list's own location is
                    // added to place it at the click.
                    textEditor.Location = new Point(listViewData.Location.X + clientPoint.X, listViewData.Location.Y + clientPoint.Y);
                    // Tag carries the target sub item that Return and the out-of-keystrokes path
                    // write back to.
                    textEditor.Tag = subItemAtMouse;
                    textEditor.Text = subItemAtMouse.Text;
                    m_nUsedKeyStrokes = 0;
                    textEditor.Show();
                    textEditor.Focus();
                }
            }
        }

        private void listViewData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Header clicks are ignored until the sort unlock has been bought.
            if (UserState.Instance.AllowSort)
            {
                Support.UI.ListViewItemComparer.SortColumn(listViewData, e, false);
            }
        }
    }
}
