using System;

namespace UnitedUI
{
    internal class CRegister
    {
        private string m_sAddr = "";
        private string m_sValue = "";
        private bool m_bPreserve = false;
        /// <summary>
        /// Index 0 is bit 7 and index 7 is bit 0, in the order of the bit names.
        /// </summary>
        private bool[] m_bBitEn = new bool[] { true, true, true, true, true, true, true, true };

        public CRegister()
        {
        }

        public CRegister(string addr, string value)
        {
            m_sAddr = addr;
            m_sValue = value;
        }

        /// <summary>
        /// The bit names run from bit 7 down to bit 0; "" marks a bit with no name. Preserve marks
        /// the registers that GetWriteStr(false) leaves out.
        /// </summary>
        public CRegister(string addr, string value, bool flag1, bool flag2, bool preserve,
            string bit7, string bit6, string bit5, string bit4,
            string bit3, string bit2, string bit1, string bit0)
            : this(addr, value)
        {
            m_bPreserve = preserve;
        }

        public string Addr
        {
            get
            {
                return m_sAddr;
            }
        }

        public string Value
        {
            get
            {
                return m_sValue;
            }
        }

        public bool Preserve
        {
            get
            {
                return m_bPreserve;
            }
        }

        public bool[] BitEn
        {
            get
            {
                return m_bBitEn;
            }
            set
            {
                m_bBitEn = value;
            }
        }

        /// <summary>
        /// Stores the value as given, such as a value read back from the device.
        /// </summary>
        public void SetVal2(string value)
        {
            m_sValue = value;
        }

        /// <summary>
        /// The user's edit: a bit whose BitEn entry is false keeps its current value.
        /// </summary>
        public void SetVal(string value)
        {
            if (Array.IndexOf(m_bBitEn, false) < 0)
            {
                m_sValue = value;
                return;
            }

            int iMask = 0;
            for (int i = 0; i < 8; i++)
            {
                if (m_bBitEn[i]) iMask |= 0x80 >> i;
            }
            int iOld = Convert.ToInt32(m_sValue, 16);
            int iNew = Convert.ToInt32(value, 16);
            m_sValue = ((iOld & ~iMask) | (iNew & iMask)).ToString("X2");
        }
    }
}
