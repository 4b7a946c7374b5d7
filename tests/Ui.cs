using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one UserState, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataVille.Tests
{
    /// <summary>
    /// Test helper. Opens the game on a fresh UserState, finds its controls by Name, raises their
    /// own mouse and key messages, and answers each dialog by clicking the next queued button.
    /// </summary>
    public class Ui : IDisposable
    {
        public readonly DataVilleMDI Main;
        /// <summary>
        /// The text of each dialog shown, in order.
        /// </summary>
        public readonly List<string> Dialogs = new List<string>();
        private readonly Queue<string> m_zAnswers = new Queue<string>();
        private readonly Timer m_zTimer = new Timer { Interval = 20 };

        public Ui()
        {
            typeof(UserState).GetField("s_zInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(typeof(UserState), true));
            Main = new DataVilleMDI();
            Main.Show();
            Application.DoEvents();
            m_zTimer.Tick += AnswerDialog;
            m_zTimer.Start();
        }

        public UserState State { get { return UserState.Instance; } }
        public DataSheetMDI Sheet { get { return DataSheetMDI.Instance; } }
        public ListView List { get { return DataSheetMDI.Instance.DataListView; } }

        public T Find<T>(string strName) where T : Control
        {
            return (T)Main.Controls.Find(strName, true)[0];
        }

        public void Click(string strButton, params string[] astrAnswers)
        {
            foreach (string strAnswer in astrAnswers)
                m_zAnswers.Enqueue(strAnswer);
            Find<Button>(strButton).PerformClick();
        }

        public static void Raise(Control zControl, string strMethod, EventArgs zArgs)
        {
            zControl.GetType().GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(zControl, new object[] { zArgs });
        }

        /// <summary>
        /// Right-clicks a cell of the sheet, with the cursor put on it first.
        /// </summary>
        public TextBox RightClick(int nRow, int nColumn)
        {
            Rectangle zBounds = List.Items[nRow].SubItems[nColumn].Bounds;
            Point zPoint = new Point(zBounds.X + 5, zBounds.Y + 5);
            Cursor.Position = List.PointToScreen(zPoint);
            Raise(List, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, zPoint.X, zPoint.Y, 0));
            return Find<TextBox>("textEditor");
        }

        /// <summary>
        /// Presses a key in the editor: its key-down message, then, for a character, its char message.
        /// </summary>
        public void Key(Keys eKey, char cChar = '\0', params string[] astrAnswers)
        {
            foreach (string strAnswer in astrAnswers)
                m_zAnswers.Enqueue(strAnswer);
            TextBox zEditor = Find<TextBox>("textEditor");
            MethodInfo zWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            zWndProc.Invoke(zEditor, new object[] { Message.Create(zEditor.Handle, 0x100, (IntPtr)(int)eKey, IntPtr.Zero) });
            if ('\0' != cChar)
                zWndProc.Invoke(zEditor, new object[] { Message.Create(zEditor.Handle, 0x102, (IntPtr)cChar, IntPtr.Zero) });
        }

        private void AnswerDialog(object sender, EventArgs e)
        {
            foreach (Form zForm in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo zText = zForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (null == zText)
                    continue;
                Dialogs.Add(zForm.Text + ": " + zText.GetValue(zForm));
                string strAnswer = m_zAnswers.Count > 0 ? m_zAnswers.Dequeue() : "OK";
                foreach (Control zButton in zForm.Controls)
                    if (zButton.Text == strAnswer)
                        ((Button)zButton).PerformClick();
            }
        }

        /// <summary>
        /// A GameRandom that returns the given rolls in order.
        /// </summary>
        public class Rolls : Random
        {
            private readonly Queue<int> m_zRolls;

            public Rolls(params int[] anRolls)
            {
                m_zRolls = new Queue<int>(anRolls);
            }

            public override int Next(int nMax)
            {
                return m_zRolls.Dequeue();
            }
        }

        public void Dispose()
        {
            m_zTimer.Stop();
            Main.Close();
            Application.DoEvents();
        }
    }
}
