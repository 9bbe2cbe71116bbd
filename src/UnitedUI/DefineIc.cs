using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace UnitedUI
{
    class DefineIc
    {
        public const int MAX_CH_CNT = 10;
        /// <summary>
        /// Indexes 8 and 9 must stay below MAX_CH_CNT, since per-channel arrays such as T_Threshold
        /// are sized by it.
        /// </summary>
        public const int CH_DM1_IDX = 8;
        public const int CH_DM2_IDX = 9;
        public const int C_MAX_MFM_CNT = 13;
        public const String C_CHIPID_ADDR = "06";

        public static volatile FormMain T_frmMain;

        public static FormChangeMonInterval T_FrmChangeMonInterval;

        public static FormChangeI2cSpeed T_FrmChangeI2cSpeed;

        public static String T_ChipID = "48";
        /// <summary>
        /// Returns the same instance as the public field m_regControl, so changes through either
        /// are shared.
        /// </summary>
        public static CRegData RegControl { get { return m_regControl; } }
        public static bool T_RegDebug = false;

        public static int T_AverageCnt = 4;          /* DATA_00 register Read counter */
        public static int T_SenseLoop = 0;
        public static bool T_EEPRomLoad = false;     /* load from eeprom */
        public static int T_OtpWriteCnt = 0;         /* OTP write counter*/
        public static CMonitorData T_MonitorData = new CMonitorData();

        public enum MDDisplay
        {
            None = -1,
            Touch = 0,
            ALL = 1
        };

        /// <summary>
        /// Starts at None (-1), a value outside the Touch/ALL range used to mean no display mode is
        /// selected.
        /// </summary>
        public static MDDisplay T_MDDisplay = MDDisplay.None;

        /* Register data list */
        public static CRegData m_regControl = new CRegData();

        /* USB receive Packet en queue */
        public static volatile Queue<String> T_RecvDataQue = new Queue<String>();

        /* Notify recv packet que */
        public static volatile Queue<Packet> T_RPKQue = new Queue<Packet>();

        /* Touch Threshold */
        public static double[] T_Threshold = new double[MAX_CH_CNT];

        public static volatile bool m_percentFilter = false;
        /// <summary>
        /// Reads and writes go straight to the volatile field, so other threads see the latest
        /// value.
        /// </summary>
        public static bool PercentFilter { get { return m_percentFilter; } set { m_percentFilter = value; } }

        // An explicit static constructor makes the fields above start at the first use of
        // DefineIc, not earlier, so m_regControl is made under the login set before that use.
        static DefineIc()
        {
        }

    }
}
