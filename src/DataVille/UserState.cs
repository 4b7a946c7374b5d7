using System;

namespace DataVille
{
    /// <summary>
    /// The one state of the running game: cash, keystrokes, XP and the flags the shop sets. Every
    /// form reads it through Instance.
    /// </summary>
    public class UserState
    {
        private static UserState s_zInstance = new UserState();

        private UserState()
        {
            HardCash = 10;
            KeyStrokes = 100;
            CrashPercent = 10;
            GameRandom = new Random();
        }

        public static UserState Instance
        {
            get
            {
                return s_zInstance;
            }
        }

        public bool ShowGridLines { get; set; }
        public bool AllowMultiSelect { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowRowDelete { get; set; }
        public bool AllowResize { get; set; }
        public bool EnableShiftKey { get; set; }

        public int HardCash { get; set; }
        public int KeyStrokes { get; set; }
        public int XP { get; set; }

        /// <summary>
        /// The chance in 100 that a save crashes the sheet.
        /// </summary>
        public int CrashPercent { get; set; }

        public Random GameRandom { get; set; }

        /// <summary>
        /// A coin flip drawn from GameRandom.
        /// </summary>
        public bool RandomBool()
        {
            return 0 == GameRandom.Next(2);
        }

        /// <summary>
        /// The index of the last column the sheet shows: three columns at the start, one more for
        /// each 100 XP, never past the last DataColumnNames value.
        /// </summary>
        public int UnlockColumnIndex
        {
            get
            {
                return Math.Min(2 + XP / 100, Enum.GetValues(typeof(DataColumnNames)).Length - 1);
            }
        }
    }
}
